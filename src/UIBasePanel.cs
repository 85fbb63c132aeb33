using UnityEngine;

/// <summary>
/// Base of the views: shows, hides and closes its own panel.
/// </summary>
public class UIBasePanel : MonoBehaviour, IBasePanel
{
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        ShowView();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close(bool destroy)
    {
        if (destroy)
        {
            Destroy(gameObject);
        }
        else
        {
            HideView();
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideView()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void ShowView()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示或隐藏子物体
    /// </summary>
    public void VisibleComponent(bool visible)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(visible);
        }
    }
}
