/*
 * Wires a splash screen to its start click: the constructor pulls UISplashView off the GameObject
 * passed as view component and hands it OnClickStart, which fades the panel's CanvasGroup to zero
 * over 0.4 seconds, then deactivates it.
 */
using DG.Tweening;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Adapter_UISplashView
/// </summary>
public class SplashViewMediator : Mediator
{

    private UISplashView View;

    /// <summary>
    /// View_UISplashView.Adapter_UISplashViewViewAwake
    /// </summary>
    public SplashViewMediator(string mediatorName, object viewComponent) : base(mediatorName, viewComponent)
    {
        // viewComponent must be a GameObject, or the cast throws.
        View = ((GameObject)ViewComponent).GetComponent<UISplashView>();
        View.CallBackOnClickStart = OnClickStart;
    }

    /// <summary>
    /// View调用开始回调
    /// </summary>
    void OnClickStart()
    {
        View.GetComponent<CanvasGroup>().DOFade(0, 0.4f).OnComplete(() =>
        {
            // Deactivating only after the fade keeps the panel visible while it fades.
            View.gameObject.SetActive(false);
        });
    }

}
