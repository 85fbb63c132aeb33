/// <summary>
/// The uncle that a cell holds.
/// </summary>
public class ShovelData
{
    /// <summary>
    /// 价格
    /// </summary>
    public Number Price;

    /// <summary>
    /// 每秒收益
    /// </summary>
    public Number Income;
}
