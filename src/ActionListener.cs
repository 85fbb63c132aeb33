/*
 * A single listener component is placed on several UI objects and picks its behavior from the
 * GameObject's name. When a ShovelGrid is dropped on it, the listener resets the grid, sells its
 * contents for 80% of their price, or starts work through the AnimationController. Clicking the
 * work target spawns a floating reward item that adds to the money collection. Hovering over the
 * delete target enlarges it.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ActionListener : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    void Start()
    {

    }

    public void OnDrop(PointerEventData eventData)
    {

        // pointerPress is the object where the drag began; with none, there is no dragged grid to
        // act on.
        if (eventData.pointerPress == null) return;
        ShovelGrid grid = eventData.pointerPress.GetComponent<ShovelGrid>();
        // Drops are ignored when the grid is empty, already working, or flagged as not pressable
        // or draggable.
        if (grid == null || !grid.Container.HasData || grid.Container.IsWorking || grid.CannotPress || grid.CannotDrag) return;
        // The action depends on this GameObject's name, so renaming it in the scene changes the
        // action, and any name not listed makes the drop do nothing.
        switch (this.name)
        {
            case "TeachListener":
            case "GridContent":
            case "Bg":
                // Dropping on these areas only calls InitState on the dragged grid.
                eventData.pointerPress.GetComponent<ShovelGrid>().InitState();
                break;
            case "DeleteListener":
                Delete(grid);
                break;
            case "WorkListener":
                Working(grid);
                break;
        }
    }

    /// <summary>
    /// 工作
    /// </summary>
    /// <param name="grid"></param>
    private void Working(ShovelGrid grid)
    {
        MonoSingleton<AnimationController>.Instance.SetUncles(grid.Container);
        MonoSingleton<AudioController>.Instance.PlaySound(AudioType.Put);
        //检查新手引导
        if (GamePlayerDataModel.Instance.IsFirstPlay)
        {
            MonoSingleton<TeachController>.Instance.NextStep(TeachType.Normal);
        }
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="grid"></param>
    private void Delete(ShovelGrid grid)
    {
        MonoSingleton<AudioController>.Instance.PlaySound(AudioType.Click);
        //全剧更新增加的金额
        Number count = grid.Container.Data.Price * 0.8f;
        MonoSingleton<GameManager>.Instance.Mediator.UpdateMoney(count, OperationMode.Add);
        StartCoroutine(ShowMoney(count));
        // The container is cleared first and the grid's state is reset after it.
        grid.Container.Clear();
        grid.InitState();
    }

    private IEnumerator ShowMoney(Number count)
    {
        // Expects a child named "Money" that carries a Text component.
        Transform money = this.transform.Find("Money");
        money.GetComponent<Text>().text = count.ToString();
        // Pops from zero to full size in 0.2s, stays visible until 0.5s, then shrinks over 0.2s.
        money.DOScale(1f, 0.2f).ChangeStartValue(Vector3.zero);
        yield return new WaitForSeconds(0.5f);
        money.DOScale(0f, 0.2f);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (this.name == "DeleteListener")
        {
            // Only the delete target grows on hover, to 1.3, and OnPointerExit returns it to 1.0.
            this.transform.DOScale(1.3f, 0.1f);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (this.name == "DeleteListener")
        {
            this.transform.DOScale(1.0f, 0.1f);
        }
    }

    /// <summary>
    /// 单机打开奖励
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        // The reward only spawns on the work target, and only while WorkCount is nonzero.
        if (this.name == "WorkListener" && GamePlayerDataModel.Instance.WorkCount != 0)
        {
            GameObject obj = GameObject.Instantiate((GameObject)Resources.Load("Prefabs/Item/RewardItem"), MonoSingleton<GameManager>.Instance.Mediator.View.RewardContent);
            // Converts the screen click into RewardContent's local space using the main camera, so
            // the item appears under the pointer.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MonoSingleton<GameManager>.Instance.Mediator.View.RewardContent as RectTransform, eventData.position, Camera.main, out Vector2 pos);
            obj.transform.localPosition = pos;
            MonoSingleton<AudioController>.Instance.PlaySound(AudioType.Get);
            StartCoroutine(Reward(obj));
        }
    }

    private IEnumerator Reward(GameObject obj)
    {
        Text text = obj.transform.Find("Text").GetComponent<Text>();
        Image icon = obj.transform.Find("Icon").GetComponent<Image>();
        text.DOFade(1, 0.1f);
        icon.DOFade(1, 0.1f);
        // The reward is 20% of MoneyPerSec: 50 per second gives 10. A result of zero falls back to
        // "1 N".
        Number money = GamePlayerDataModel.Instance.MoneyPerSec * 0.2f;
        money = money == Number.Zero ? new Number("1 N") : money;
        text.text = money.ToString();
        MonoSingleton<GameManager>.Instance.Mediator.UpdateMoneyCollection(money, OperationMode.Add);
        // The item rises 80 units over 0.5s, fades out over the next 0.5s, and is destroyed after
        // about one second.
        obj.transform.DOLocalMoveY(obj.transform.localPosition.y + 80, 0.5f, false);
        yield return new WaitForSeconds(0.5f);
        text.DOFade(0, 0.5f);
        icon.DOFade(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(obj);
    }
}
