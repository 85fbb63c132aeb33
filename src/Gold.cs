/*
 * Provides actions for a coin object: hiding it, playing the gather sound, or moving the whole
 * money collection into money.
 */
using UnityEngine;


public class Gold : MonoBehaviour
{
    /// <summary>
    /// 关闭出现的金币
    /// </summary>
    public void CloseGold()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 播放收集声音
    /// </summary>
    public void Play()
    {
        MonoSingleton<AudioController>.Instance.PlaySound(AudioType.Gather);
    }
    /// <summary>
    ///删除所有物体
    /// </summary>
    public void DeleteGameObject()
    {
        // The full collection is read once, subtracted from the collection, and added to money.
        // The tip shows language entry 26 formatted with that amount.
        Number money = GamePlayerDataModel.Instance.MoneyCollection;
        MonoSingleton<GameManager>.Instance.Mediator.UpdateMoneyCollection(money, OperationMode.Subtract);
        MonoSingleton<GameManager>.Instance.Mediator.UpdateMoney(money, OperationMode.Add);
        MiningUncleFacade.Instance.SendNotification("ShowTips", string.Format(MonoSingleton<LanguageManager>.Instance[26], money));
        // Destroys the parent object, not only this one.
        Destroy(transform.parent.gameObject);
    }
}
