/// <summary>
/// Distinguishes three teach modes, with Normal as zero and so the default value.
/// </summary>
public enum TeachType
{
    Normal,
    Store,
    Ad,
}
