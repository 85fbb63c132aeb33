using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One cell of GridContent. Its "Icon" child follows a drag and is shown only while the cell holds data.
/// </summary>
public class ShovelGrid : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    /// <summary>
    /// 容器
    /// </summary>
    public ShovelContainer Container = new ShovelContainer();

    /// <summary>
    /// 不能点击
    /// </summary>
    public bool CannotPress;

    /// <summary>
    /// 不能拖动
    /// </summary>
    public bool CannotDrag;

    public void OnPointerDown(PointerEventData eventData)
    {
        eventData.pointerPress = gameObject;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CannotDrag) return;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, Camera.main, out Vector2 pos);
        transform.Find("Icon").localPosition = pos;
    }

    /// <summary>
    /// 回到初始状态
    /// </summary>
    public void InitState()
    {
        Transform icon = transform.Find("Icon");
        icon.localPosition = Vector3.zero;
        icon.localScale = Vector3.one;
        icon.gameObject.SetActive(Container.HasData);
    }
}
