/*
 * Splash panel that relays its start button to whoever set CallBackOnClickStart, and picks the
 * CanvasScaler match mode from the screen aspect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISplashView : UIBasePanel
{

    /// <summary>
    /// 按钮
    /// </summary>
    public Button Btn_Start;

    /// <summary>
    /// 文本-标题
    /// </summary>
    public Text titleText;

    /// <summary>
    /// 点击-开始
    /// </summary>
    public DelegateOnClick CallBackOnClickStart;


    void Start()
    {
        Btn_Start.onClick.AddListener(OnClickStart);

        //适配ipx
        if ((float)Screen.width / Screen.height < 0.5625f)
        {
            // An aspect below 0.5625 (9:16), e.g. 1125/2436 ≈ 0.46, matches width (0); wider
            // screens match height (1).
            transform.GetComponent<CanvasScaler>().matchWidthOrHeight = 0;
        }
        else
        {
            transform.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        }
    }

    /// <summary>
    /// 点击-开始按钮
    /// </summary>
    void OnClickStart()
    {
        // With no callback set, the click is ignored.
        if (CallBackOnClickStart != null)
        {
            CallBackOnClickStart();
        }
    }
}
