/// <summary>
/// 金额的加减
/// </summary>
public enum OperationMode
{
    Add,
    Subtract,
}
