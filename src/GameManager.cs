using System.Collections;
using UnityEngine;

/// <summary>
/// The start: a scene object that makes the player's data and the mediators, then pays the income.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    /// <summary>
    /// 游戏界面的 Mediator
    /// </summary>
    public GameViewMediator Mediator;

    void Awake()
    {
        GamePlayerDataModel.Instance = new GamePlayerDataModel();
        MiningUncleFacade.Instance.StartUp(FindObjectOfType<UISplashView>().gameObject, FindObjectOfType<UIGameView>().gameObject);
        Mediator = (GameViewMediator)MiningUncleFacade.Instance.RetrieveMediator("GameViewMediator");
    }

    void Start()
    {
        StartCoroutine(Income());
    }

    /// <summary>
    /// 每秒产出加入待收集
    /// </summary>
    private IEnumerator Income()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Mediator.UpdateMoneyCollection(GamePlayerDataModel.Instance.MoneyPerSec, OperationMode.Add);
        }
    }
}
