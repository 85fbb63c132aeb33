/// <summary>
/// What one cell holds.
/// </summary>
public class ShovelContainer
{
    /// <summary>
    /// 数据
    /// </summary>
    public ShovelData Data;

    /// <summary>
    /// 工作中
    /// </summary>
    public bool IsWorking;

    /// <summary>
    /// 有数据
    /// </summary>
    public bool HasData
    {
        get { return Data != null; }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        Data = null;
        IsWorking = false;
    }
}
