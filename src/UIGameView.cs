using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main game panel. It holds scene references and turns button clicks into delegate callbacks that
/// are assigned from outside.
/// </summary>
public class UIGameView : UIBasePanel
{

    /// <summary>
    /// 按钮-商店
    /// </summary>
    public Button Btn_Store;

    /// <summary>
    /// 按钮-生产
    /// </summary>
    public Button Btn_Create;

    /// <summary>
    /// 按钮-广告-加速
    /// </summary>
    public Button Btn_Ad_SpeedUp;

    /// <summary>
    /// 按钮-广告-加倍
    /// </summary>
    public Button Btn_Ad_Double;

    /// <summary>
    /// 按钮-广告-五倍
    /// </summary>
    public Button Btn_Ad_Quintuple;

    /// <summary>
    /// 按钮-暂停
    /// </summary>
    public Button Btn_Pause;

    /// <summary>
    /// 按钮-静音
    /// </summary>
    public Button Btn_Mute;

    /// <summary>
    /// 按钮-隐私协议
    /// </summary>
    public Button Btn_Privacy;

    /// <summary>
    /// 按钮-排行
    /// </summary>
    public Button Btn_Rank;

    /// <summary>
    /// 按钮-收集
    /// </summary>
    public Button Btn_Gather;

    /// <summary>
    /// 按钮-完成
    /// </summary>
    public Button Btn_Complete;

    /// <summary>
    /// 按钮-关闭
    /// </summary>
    public Button Btn_Collect;

    /// <summary>
    /// 按钮-返回
    /// </summary>
    public Button[] Btn_Back;

    /// <summary>
    /// 进度条
    /// </summary>
    public Slider Slider_Level;

    /// <summary>
    /// 文字-等级
    /// </summary>
    public Text Text_Level;

    /// <summary>
    /// 文字-金钱
    /// </summary>
    public Text Text_Money;

    /// <summary>
    /// 文字-期望值
    /// </summary>
    public Text Text_MoneyCollection;

    /// <summary>
    /// 文字-自动产出
    /// </summary>
    public Text Text_MPS;

    /// <summary>
    /// 文字-进度
    /// </summary>
    public Text Text_Mission;

    /// <summary>
    /// 计时器
    /// </summary>
    public Text Timer;

    /// <summary>
    /// 显示容器
    /// </summary>
    public Transform GridContent;

    /// <summary>
    /// 商店容器
    /// </summary>
    public Transform StoreContent;

    /// <summary>
    /// 道具容器
    /// </summary>
    public Transform ItemContent;

    /// <summary>
    /// 动画容器
    /// </summary>
    public Transform AnimContent;

    /// <summary>
    /// 金币容器
    /// </summary>
    public Transform GoldContent;

    /// <summary>
    /// 礼包容器
    /// </summary>
    public Transform RewardContent;

    /// <summary>
    /// 起始点
    /// </summary>
    public Transform StartPos;

    /// <summary>
    /// 终点
    /// </summary>
    public Transform EndPos;

    /// <summary>
    /// 格子
    /// </summary>
    public GameObject Grid;

    /// <summary>
    /// 商品
    /// </summary>
    public GameObject StoreItem;

    /// <summary>
    /// 商品
    /// </summary>
    public GameObject StoreItem1;

    /// <summary>
    /// 金币
    /// </summary>
    public GameObject Gold;

    /// <summary>
    /// 任务
    /// </summary>
    public GameObject UI_Mission;

    /// <summary>
    /// 暂停界面
    /// </summary>
    public GameObject UI_Pause;

    /// <summary>
    /// 商城界面
    /// </summary>
    public GameObject UI_Store;

    /// <summary>
    /// 解锁新道具
    /// </summary>
    public GameObject UI_GetNew;

    /// <summary>
    /// 提示信息
    /// </summary>
    public GameObject UI_Tips;

    /// <summary>
    /// 获取金币
    /// </summary>
    public GameObject UI_GetMoney;

    /// <summary>
    /// 获取物品
    /// </summary>
    public GameObject UI_GetReward;

    /// <summary>
    /// 获取合成物
    /// </summary>
    public GameObject UI_GetStuff;

    /// <summary>
    /// 底部容器
    /// </summary>
    public Transform bottomImage;

    /// <summary>
    /// 按钮-容器-创建
    /// </summary>
    public Transform Teach_Create;

    /// <summary>
    /// 按钮-容器-商店
    /// </summary>
    public Transform Teach_Store;

    /// <summary>
    /// 按钮-容器-广告
    /// </summary>
    public Transform Teach_Ad;

    /// <summary>
    /// 按钮-容器-收集
    /// </summary>
    public Transform Teach_Gather;

    /// <summary>
    /// 按钮-容器-收集按钮
    /// </summary>
    public Transform Teach_GatherBtn;

    /// <summary>
    /// 静音图片
    /// </summary>
    public Sprite[] Sprite_Mute;

    /// <summary>
    /// 点击-暂停
    /// </summary>
    public DelegateOnClick CallBackOnClickPause;

    /// <summary>
    /// 点击-商店
    /// </summary>
    public DelegateOnClick CallBackOnClickStore;

    /// <summary>
    /// 点击-创建
    /// </summary>
    public DelegateOnClick CallBackOnClickCreate;

    /// <summary>
    /// 点击-广告
    /// </summary>
    public DelegateOnClick CallBackOnClickAd;

    /// <summary>
    /// 点击-静音
    /// </summary>
    public DelegateOnClick CallBackOnClickMute;

    /// <summary>
    /// 点击-排行榜
    /// </summary>
    public DelegateOnClick CallBackOnClickRank;

    /// <summary>
    /// 点击-返回
    /// </summary>
    public DelegateOnClick CallbackOnClickBack;

    /// <summary>
    /// 点击-收集
    /// </summary>
    public DelegateOnClick CallbackOnClickGather;

    /// <summary>
    /// 点击-完成
    /// </summary>
    public DelegateOnClick CallbackOnClickComplete;

    /// <summary>
    /// 点击-关闭
    /// </summary>
    public DelegateOnClick CallbackOnClickCollect;

    void Start()
    {
        Btn_Create.onClick.AddListener(OnClickCreate);
        Btn_Store.onClick.AddListener(OnClickStore);
        // All three ad buttons share one handler, so the callback cannot tell which one was
        // pressed.
        Btn_Ad_SpeedUp.onClick.AddListener(OnClickAd);
        Btn_Ad_Double.onClick.AddListener(OnClickAd);
        Btn_Ad_Quintuple.onClick.AddListener(OnClickAd);
        Btn_Pause.onClick.AddListener(OnClickPause);
        Btn_Mute.onClick.AddListener(OnClickMute);
        Btn_Privacy.onClick.AddListener(OnClickPrivacy);
        Btn_Rank.onClick.AddListener(OnClickRank);
        Btn_Gather.onClick.AddListener(OnClickGather);
        Btn_Complete.onClick.AddListener(OnClickComplete);
        Btn_Collect.onClick.AddListener(OnClickCollect);
        // Every back button runs the same callback. An empty array adds no listeners.
        foreach (var b in Btn_Back)
        {
            b.onClick.AddListener(OnClickBack);
        }

        //适配ipx
        if ((float)Screen.width / Screen.height < 0.5625f)
        {
            // A width/height below 0.5625 (9/16) is taller than 16:9, e.g. 1125/2436 = 0.46.
            // Matching width (0) keeps the full width on screen.
            transform.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
        }
        else
        {
            // At 16:9 or wider, match height (1) instead.
            transform.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        }
        // Runs as a coroutine so the shift can wait until the end of the first frame.
        StartCoroutine(FitIphonex());
    }

    /// <summary>
    /// iphonex操作
    /// </summary>
    /// <returns></returns>
    public IEnumerator FitIphonex()
    {
        // Offsets are added to whatever anchoredPosition holds at this point. Running FitIphonex
        // twice would therefore shift everything twice.
        yield return new WaitForEndOfFrame();
        // This test (height/width > 1.9) uses a different threshold from the 16:9 check in Start.
        // A screen with a ratio between 1.78 and 1.9 gets width matching but no shift.
        if (checkIfIPhoneX())
        {
            //UI操作，整体向下平移
            MoveAnchorPosY(Btn_Pause.transform, -65);
            // Top controls move down 65 units, away from the top edge.
            MoveAnchorPosY(Text_MPS.transform.parent, -65);
            MoveAnchorPosY(Text_MoneyCollection.transform.parent, -65);
            MoveAnchorPosY(Btn_Gather.transform, -65);
            //引导操作，移动相应的位置
            MoveAnchorPosY(Teach_Gather, -65);
            // Guide containers move by the same amounts as their buttons so the guide stays over
            // them.
            MoveAnchorPosY(Teach_GatherBtn, -65);
            // Bottom controls move up 50 units.
            MoveAnchorPosY(Btn_Create.transform, 50);
            MoveAnchorPosY(Btn_Store.transform, 50);
            MoveAnchorPosY(Btn_Ad_SpeedUp.transform, 50);
            MoveAnchorPosY(bottomImage.transform, 50);
            MoveAnchorPosY(Teach_Create, 50);
            MoveAnchorPosY(Teach_Store, 50);
            MoveAnchorPosY(Teach_Ad, 50);

        }
    }

    //移动Y轴位置
    public void MoveAnchorPosY(Transform t, float y)
    {
        // Requires a RectTransform on t. The offset is relative, so y = -65 applied to a position
        // of 100 gives 35.
        var pos = t.GetComponent<RectTransform>().anchoredPosition;
        t.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x, pos.y + y);
    }

    //判断是不是iphonex
    public bool checkIfIPhoneX()
    {
        int width = Screen.width;
        int height = Screen.height;
        // Float division, so the ratio is not truncated. Example: 1125x2436 gives 2.165 (true),
        // and 1080x1920 gives 1.78 (false).
        float ratio = (float)height / width;
        //ratio = 2.16 iphoneX ratio = 18.5:9
        if (ratio > 1.9f)
        {
            // Logs on every call, in both branches.
            Debug.Log("Is IphoneX: true" + ",width:" + width + ",height:" + height + ",ratio:" + ratio);
            return true;
        }
        else
        {
            Debug.Log("Is IphoneX: false" + ",width:" + width + ",height:" + height + ",ratio:" + ratio);
            return false;
        }
    }

    /// <summary>
    /// 点击-创建按钮
    /// </summary>
    void OnClickCreate()
    {
        // Callbacks are read at click time, so they may be assigned after Start. An unassigned
        // callback makes the click do nothing.
        if (CallBackOnClickCreate != null)
        {
            CallBackOnClickCreate();
        }
    }

    /// <summary>
    /// 点击-商店按钮
    /// </summary>
    void OnClickStore()
    {
        if (CallBackOnClickStore != null)
        {
            CallBackOnClickStore();
        }
    }

    /// <summary>
    /// 点击-广告按钮
    /// </summary>
    void OnClickAd()
    {
        if (CallBackOnClickAd != null)
        {
            CallBackOnClickAd();
        }
    }

    /// <summary>
    /// 点击-暂停按钮
    /// </summary>
    void OnClickPause()
    {
        if (CallBackOnClickPause != null)
        {
            CallBackOnClickPause();
        }
    }

    /// <summary>
    /// 点击-返回按钮
    /// </summary>
    void OnClickBack()
    {
        if (CallbackOnClickBack != null)
        {
            CallbackOnClickBack();
        }
    }


    /// <summary>
    /// 点击-静音按钮
    /// </summary>
    void OnClickMute()
    {
        if (CallBackOnClickMute != null)
        {
            CallBackOnClickMute();
        }
    }

    /// <summary>
    /// 点击-隐私按钮
    /// </summary>
    void OnClickPrivacy()
    {
    }

    /// <summary>
    /// 点击-排行按钮
    /// </summary>
    void OnClickRank()
    {
        if (CallBackOnClickRank != null)
        {
            CallBackOnClickRank();
        }
    }

    /// <summary>
    /// 点击-收集按钮
    /// </summary>
    void OnClickGather()
    {
        if (CallbackOnClickGather != null)
        {
            CallbackOnClickGather();
        }
    }

    /// <summary>
    /// 点击-完成按钮
    /// </summary>
    void OnClickComplete()
    {
        if (CallbackOnClickComplete != null)
        {
            CallbackOnClickComplete();
        }
    }

    /// <summary>
    /// 点击-关闭按钮
    /// </summary>
    void OnClickCollect()
    {
        if (CallbackOnClickCollect != null)
        {
            CallbackOnClickCollect();
        }
    }
}
