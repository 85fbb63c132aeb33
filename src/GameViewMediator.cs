/*
 * Ties the game view to the game. The constructor binds UIGameView's click callbacks, and
 * HandleNotification opens the tips or reward pop-up for the two names it lists. UpdateMoney and
 * UpdateMoneyCollection change the totals in GamePlayerDataModel.Instance and rewrite their texts.
 * MiningUncleFacade.StartUp makes this mediator, and GameManager keeps it and adds MoneyPerSec to
 * the collection through it each second.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adapter_UIGameView
/// </summary>
public class GameViewMediator : Mediator
{
    /// <summary>
    /// 游戏界面
    /// </summary>
    public UIGameView View;

    /// <summary>
    /// The view component must be a GameObject carrying UIGameView. Any other type throws on the
    /// cast, and without the component the bindings below throw on a null View.
    /// </summary>
    public GameViewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        View = ((GameObject)ViewComponent).GetComponent<UIGameView>();
        View.CallBackOnClickCreate = OnClickCreate;
        View.CallBackOnClickStore = () => View.UI_Store.SetActive(true);
        View.CallBackOnClickPause = () => View.UI_Pause.SetActive(true);
        View.CallbackOnClickBack = OnClickBack;
        View.CallBackOnClickMute = OnClickMute;
        View.CallBackOnClickRank = Social.ShowLeaderboardUI;
        View.CallBackOnClickAd = () => MonoSingleton<VungleScript>.Instance.PlayRewardedAd((int)AdCallbackType.SpeedUp);
        // Each gather click adds another Gold clone under GoldContent; nothing here removes them.
        View.CallbackOnClickGather = () => GameObject.Instantiate(View.Gold, View.GoldContent);
        View.CallbackOnClickCollect = () => View.UI_GetReward.SetActive(false);
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { "ShowTips", "GetReward" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowTips":
                View.UI_Tips.SetActive(true);
                // The body must be the tip string, and UI_Tips needs a direct child named "Text"
                // that has a Text component.
                View.UI_Tips.transform.Find("Text").GetComponent<Text>().text = (string)notification.Body;
                break;
            case "GetReward":
                View.UI_GetReward.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 更新金钱
    /// </summary>
    public void UpdateMoney(Number count, OperationMode mode)
    {
        GamePlayerDataModel data = GamePlayerDataModel.Instance;
        data.Money = Apply(data.Money, count, mode);
        View.Text_Money.text = data.Money.ToString();
    }

    /// <summary>
    /// 更新期望值
    /// </summary>
    public void UpdateMoneyCollection(Number count, OperationMode mode)
    {
        GamePlayerDataModel data = GamePlayerDataModel.Instance;
        data.MoneyCollection = Apply(data.MoneyCollection, count, mode);
        View.Text_MoneyCollection.text = data.MoneyCollection.ToString();
    }

    /// <summary>
    /// Any mode other than Add subtracts, with no floor: 50 N minus 100 N gives -50 N.
    /// </summary>
    private static Number Apply(Number value, Number count, OperationMode mode)
    {
        return mode == OperationMode.Add ? value + count : value - count;
    }

    /// <summary>
    /// 点击-创建
    /// </summary>
    void OnClickCreate()
    {
        ShovelGrid grid = null;
        // Takes the first cell without data, in child order, so a cell emptied by Clear is
        // refilled before the grid grows.
        foreach (Transform cell in View.GridContent)
        {
            if (!cell.GetComponent<ShovelGrid>().Container.HasData)
            {
                grid = cell.GetComponent<ShovelGrid>();
                break;
            }
        }
        if (grid == null)
        {
            grid = GameObject.Instantiate(View.Grid, View.GridContent).GetComponent<ShovelGrid>();
        }
        // Every created uncle costs 100 N and earns 10 N a second.
        grid.Container.Data = new ShovelData { Price = new Number("100 N"), Income = new Number("10 N") };
        // With data now set, InitState shows the Icon again at local zero with scale one.
        grid.InitState();
        MonoSingleton<AudioController>.Instance.PlaySound(AudioType.Create);
    }

    /// <summary>
    /// 点击-返回
    /// </summary>
    void OnClickBack()
    {
        View.UI_Pause.SetActive(false);
        View.UI_Store.SetActive(false);
    }

    /// <summary>
    /// 点击-静音
    /// </summary>
    void OnClickMute()
    {
        AudioController audio = MonoSingleton<AudioController>.Instance;
        audio.IsMute = !audio.IsMute;
        // Sprite_Mute needs two entries: index 1 while muted, 0 otherwise.
        View.Btn_Mute.GetComponent<Image>().sprite = View.Sprite_Mute[audio.IsMute ? 1 : 0];
    }
}
