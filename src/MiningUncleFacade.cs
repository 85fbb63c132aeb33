using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The game's facade: the views' mediators are registered here and receive its notifications.
/// </summary>
public class MiningUncleFacade : Facade
{
    /// <summary>
    /// 实例
    /// </summary>
    public static readonly MiningUncleFacade Instance = new MiningUncleFacade();

    /// <summary>
    /// 启动
    /// </summary>
    public void StartUp(GameObject splashView, GameObject gameView)
    {
        RegisterMediator(new SplashViewMediator("SplashViewMediator", splashView));
        RegisterMediator(new GameViewMediator("GameViewMediator", gameView));
    }
}
