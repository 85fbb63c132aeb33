using DG.Tweening;
using UnityEngine;

/// <summary>
/// Sends uncles to work.
/// </summary>
public class AnimationController : MonoSingleton<AnimationController>
{
    /// <summary>
    /// 大叔去工作
    /// </summary>
    public void SetUncles(ShovelContainer container)
    {
        container.IsWorking = true;
        GamePlayerDataModel data = GamePlayerDataModel.Instance;
        data.WorkCount++;
        data.MoneyPerSec = data.MoneyPerSec + container.Data.Income;
        UIGameView view = MonoSingleton<GameManager>.Instance.Mediator.View;
        view.Text_MPS.text = data.MoneyPerSec.ToString();
        // The uncle figure walks from StartPos to EndPos in AnimContent.
        GameObject uncle = new GameObject("Uncle");
        uncle.transform.SetParent(view.AnimContent);
        uncle.transform.localPosition = view.StartPos.localPosition;
        uncle.transform.DOLocalMoveY(view.EndPos.localPosition.y, 2f);
    }
}
