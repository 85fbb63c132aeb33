/*
 * Pressing the angel sends the "GetReward" notification through MiningUncleFacade and then hides
 * the angel's GameObject. GetReward does the same when called directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GiftAngel : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        GetReward();
    }

    /// <summary>
    /// 领取礼物
    /// </summary>
    public void GetReward()
    {
        MiningUncleFacade.Instance.SendNotification("GetReward");
        CloseAngel();
    }

    /// <summary>
    /// 关闭小天使
    /// </summary>
    public void CloseAngel()
    {
        this.gameObject.SetActive(false);
    }
}
