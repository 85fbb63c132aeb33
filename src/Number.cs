using System;
using System.Globalization;

/// <summary>
/// Money value, a double printed as "value unit": N are ones, and K, M, B, T each 1000 times the unit before.
/// </summary>
public struct Number
{
    private static readonly string[] Units = { "N", "K", "M", "B", "T" };

    /// <summary>
    /// 零
    /// </summary>
    public static readonly Number Zero = new Number(0);

    private readonly double value;

    private Number(double value)
    {
        this.value = value;
    }

    /// <summary>
    /// 从 "1 N" 解析
    /// </summary>
    public Number(string text)
    {
        string[] parts = text.Split(' ');
        value = double.Parse(parts[0], CultureInfo.InvariantCulture) * Math.Pow(1000, Array.IndexOf(Units, parts[1]));
    }

    public static Number operator *(Number a, float b) => new Number(a.value * b);
    public static Number operator +(Number a, Number b) => new Number(a.value + b.value);
    public static Number operator -(Number a, Number b) => new Number(a.value - b.value);
    public static bool operator ==(Number a, Number b) => a.value == b.value;
    public static bool operator !=(Number a, Number b) => a.value != b.value;
    public override bool Equals(object obj) => obj is Number other && other.value == value;
    public override int GetHashCode() => value.GetHashCode();

    /// <summary>
    /// The largest unit the value reaches, with at most two decimals: "80 N", "1.5 K".
    /// </summary>
    public override string ToString()
    {
        int unit = 0;
        while (unit < Units.Length - 1 && Math.Abs(value) >= Math.Pow(1000, unit + 1))
        {
            unit++;
        }
        return Math.Round(value / Math.Pow(1000, unit), 2).ToString(CultureInfo.InvariantCulture) + " " + Units[unit];
    }
}
