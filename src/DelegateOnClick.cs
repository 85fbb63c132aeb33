/// <summary>
/// 点击回调
/// </summary>
public delegate void DelegateOnClick();
