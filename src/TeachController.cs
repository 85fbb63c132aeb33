/*
 * Runs the first-play guide over five markers, of which Show keeps at most one active. Start shows
 * Teach_Create when IsFirstPlay is set and hides them all otherwise. It needs GameManager's
 * Mediator, which is made in its Awake. Each NextStep(Normal) moves on through Create, Gather and
 * GatherBtn. Store and Ad show their own marker without moving step, so the next Normal call
 * continues after the current step.
 */
using UnityEngine;

/// <summary>
/// The first-play guide over the game view's Teach_ markers.
/// </summary>
public class TeachController : MonoSingleton<TeachController>
{
    private UIGameView view;

    /// <summary>
    /// 当前步骤
    /// </summary>
    private int step;

    void Start()
    {
        view = MonoSingleton<GameManager>.Instance.Mediator.View;
        Show(GamePlayerDataModel.Instance.IsFirstPlay ? view.Teach_Create : null);
    }

    /// <summary>
    /// 下一步引导
    /// </summary>
    public void NextStep(TeachType type)
    {
        switch (type)
        {
            case TeachType.Normal:
                Transform[] steps = { view.Teach_Create, view.Teach_Gather, view.Teach_GatherBtn };
                step++;
                // On the third Normal call step reaches 3, so the guide ends and IsFirstPlay is
                // cleared. Later calls keep every marker hidden.
                if (step >= steps.Length)
                {
                    GamePlayerDataModel.Instance.IsFirstPlay = false;
                }
                Show(step < steps.Length ? steps[step] : null);
                break;
            case TeachType.Store:
                Show(view.Teach_Store);
                break;
            case TeachType.Ad:
                Show(view.Teach_Ad);
                break;
        }
    }

    /// <summary>
    /// 只显示一个
    /// </summary>
    private void Show(Transform shown)
    {
        foreach (Transform t in new[] { view.Teach_Create, view.Teach_Store, view.Teach_Ad, view.Teach_Gather, view.Teach_GatherBtn })
        {
            t.gameObject.SetActive(t == shown);
        }
    }
}
