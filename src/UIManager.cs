/// <summary>
/// Defines the lifecycle contract every panel implements, alongside an enum with three UI display
/// categories.
/// </summary>
public interface IBasePanel
{
    void Open();
    void Close(bool destroy);
    void HideView();
    void ShowView();
    void VisibleComponent(bool visible);
}

public enum UI_TYPE
{
    TYPE_FIXED,
    TYPE_POP_UP_BOX,
    TYPE_MESSAGE,
}
