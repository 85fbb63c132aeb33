/// <summary>
/// The player's data of one game; each start makes a new one and nothing is saved.
/// </summary>
public class GamePlayerDataModel
{
    /// <summary>
    /// 当前数据
    /// </summary>
    public static GamePlayerDataModel Instance;

    /// <summary>
    /// 金钱
    /// </summary>
    public Number Money;

    /// <summary>
    /// 待收集的金钱
    /// </summary>
    public Number MoneyCollection;

    /// <summary>
    /// 每秒产出
    /// </summary>
    public Number MoneyPerSec;

    /// <summary>
    /// 工作数
    /// </summary>
    public int WorkCount;

    /// <summary>
    /// 首次游戏
    /// </summary>
    public bool IsFirstPlay = true;
}
