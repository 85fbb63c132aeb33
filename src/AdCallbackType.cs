/// <summary>
/// Names the kinds of ad callback, with None as zero and so the default.
/// </summary>
public enum AdCallbackType
{
    None,
    DoubleMoney,
    QuintupleMoney,
    SpeedUp,
    FreeCreate,
}
