/// <summary>
/// Lists nine audio cue identifiers, where Change1 is zero and therefore the default.
/// </summary>
public enum AudioType
{
    Change1,
    Change2,
    Create,
    Put,
    Click,
    Box,
    Move,
    Gather,
    Get,
}
