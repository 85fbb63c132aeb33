/*
 * Drives the game through scripted text commands such as click, wait, drag, drop, tap, enter,
 * exit, down, event and net, on a scene that is rebuilt for each test at 1080 by 1920. Each test
 * then checks the view, the player data model and the text the game printed. All console output
 * goes into one writer, and Said reads it and then empties it, so each check sees only what was
 * printed since the previous call. Several tests advance time with wait steps and check values
 * partway through an animation.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Each test plays part of the game in the example's scene.
public class GameTests
{
    /// <summary>
    /// Receives everything the game writes to the console, because the constructor redirects
    /// Console output here; the sound, ad and leaderboard messages are checked through it.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Resolved on every access rather than stored, so a test always reads whatever instance the
    /// model exposes at that moment.
    /// </summary>
    GamePlayerDataModel Data => GamePlayerDataModel.Instance;
    /// <summary>
    /// Also re-read on every access; the panel test relies on this to see the view as null after
    /// Close(true).
    /// </summary>
    UIGameView View => Scene.Game;

    public GameTests()
    {
        // Redirecting before Build means any text printed while the scene is built also lands in
        // the captured output.
        Console.SetOut(output);
        Scene.Build(1080, 1920);
    }

    /// <summary>
    /// Runs the command lines one by one, in the order given.
    /// </summary>
    void Do(params string[] lines) => Array.ForEach(lines, Scene.Do);
    /// <summary>
    /// Vertical anchored position, used to compare where controls sit after the screen fit.
    /// </summary>
    static float Y(Component c) => c.GetComponent<RectTransform>().anchoredPosition.y;

    string Said()
    {
        string said = output.ToString();
        // Only the buffer is emptied, so the writer stays attached as the console output for the
        // rest of the test.
        output.GetStringBuilder().Clear();
        return said;
    }

    [Fact]
    public void StartFadesTheSplashOutThenHidesIt()
    {
        // At 0.2 s the alpha is expected to be 0.5, halfway through a 0.4 s fade; by 0.5 s the
        // splash is fully transparent and deactivated.
        Do("click Btn_Start", "wait 0.2");
        Assert.Equal(0.5f, Scene.Splash.GetComponent<CanvasGroup>().alpha, 3);
        Do("wait 0.3");
        Assert.Equal(0, Scene.Splash.GetComponent<CanvasGroup>().alpha);
        Assert.False(Scene.Splash.gameObject.activeSelf);
    }

    [Fact]
    public void ScreenFitMovesControlsOnlyOnTallScreens()
    {
        Assert.Equal(1, Scene.Splash.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(0, Y(View.Btn_Pause));
        // 1125 by 2436 is narrower than 9:16 (about 0.46 against 0.5625, width over height), so
        // both scalers switch to matching width, the top controls drop to -65 and the bottom ones
        // rise to 50.
        Scene.Build(1125, 2436);
        Assert.Equal(0, Scene.Splash.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(0, View.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(new[] { -65f, -65f, 50f, 50f }, new[] { Y(View.Btn_Pause), Y(View.Btn_Gather), Y(View.Btn_Create), Y(View.bottomImage) });
    }

    [Fact]
    public void CreateFillsTheFirstEmptyCell()
    {
        Do("click Btn_Create", "click Btn_Create");
        Assert.Equal("100 N", Scene.Cell(1).Container.Data.Price.ToString());
        Assert.Contains("sound: Create", Said());
        // Selling frees cell 0, so the next create reuses it instead of adding a cell, and the
        // grid keeps two children.
        Do("drop 0 DeleteListener", "click Btn_Create");
        Assert.Equal(2, View.GridContent.Cast<Transform>().Count());
        Assert.True(Scene.Cell(0).Container.HasData);
    }

    [Fact]
    public void SellPaysEightyPercentOnce()
    {
        // Selling a 100 N item pays 80 N (100 × 0.8), shown on both the view text and the floating
        // Money object.
        Do("click Btn_Create", "drop 0 DeleteListener");
        Transform money = GameObject.Find("Money").transform;
        Assert.Equal("80 N", View.Text_Money.text);
        Assert.Equal("80 N", money.GetComponent<Text>().text);
        Assert.False(Scene.Cell(0).Container.HasData);
        Assert.Contains("sound: Click", Said());
        Do("wait 0.3");
        Assert.Equal(1, money.localScale.x);
        // On the second sale the Money scale is expected to read 0.5 after 0.1 s.
        Do("click Btn_Create", "drop 0 DeleteListener", "wait 0.1");
        Assert.Equal(0.5f, money.localScale.x, 3);
        // The extra drop on the now empty cell 0 pays nothing, so the total stays at two sales of
        // 80 N.
        Do("wait 0.7", "drop 0 DeleteListener");
        Assert.Equal(0, money.localScale.x);
        Assert.Equal("160 N", Data.Money.ToString());
    }

    [Fact]
    public void WorkAddsIncomeAndMovesTheGuideOn()
    {
        Assert.Equal("Teach_Create", Scene.Shown("Teach_"));
        // The delete drop on a working cell is ignored, which is why money is still zero
        // afterwards.
        Do("click Btn_Create", "drop 0 WorkListener", "drop 0 DeleteListener");
        Assert.True(Scene.Cell(0).Container.IsWorking);
        Assert.Equal(1, Data.WorkCount);
        Assert.Equal("10 N", View.Text_MPS.text);
        Assert.Contains("sound: Put", Said());
        Assert.Equal("Teach_Gather", Scene.Shown("Teach_"));
        Assert.Equal(Number.Zero, Data.Money);
    }

    [Fact]
    public void DropOnRestZonesPutsTheIconBack()
    {
        Do("click Btn_Create");
        Transform icon = Scene.Cell(0).transform.Find("Icon");
        foreach (string zone in new[] { "Bg", "TeachListener", "GridContent" })
        {
            // Each rest zone must reset the dragged icon's local y from 400 back to 0.
            Do("drag 0 300 400");
            Assert.Equal(400, icon.localPosition.y);
            Do("drop 0 " + zone);
            Assert.Equal(0, icon.localPosition.y);
        }
    }

    [Fact]
    public void DropsOfNoIdleFreeCellChangeNothing()
    {
        Do("click Btn_Create");
        ShovelGrid cell = Scene.Cell(0);
        // The drop is fired with no drag in progress, then with CannotPress set, then with
        // CannotDrag set; none of these may sell the item or move the icon.
        GameObject.Find("DeleteListener").GetComponent<ActionListener>().OnDrop(new PointerEventData());
        cell.CannotPress = true;
        Do("drop 0 DeleteListener");
        cell.CannotPress = false;
        cell.CannotDrag = true;
        Do("drop 0 DeleteListener", "drag 0 300 400");
        Assert.Equal(Number.Zero, Data.Money);
        Assert.Equal(0, cell.transform.Find("Icon").localPosition.y);
    }

    [Fact]
    public void DeleteZoneGrowsWhileHovered()
    {
        Transform zone = GameObject.Find("DeleteListener").transform;
        Do("enter DeleteListener", "wait 0.1");
        Assert.Equal(1.3f, zone.localScale.x, 3);
        Do("exit DeleteListener", "wait 0.1");
        Assert.Equal(1, zone.localScale.x, 3);
    }

    [Fact]
    public void TapPaysAFifthOfIncomeWhileUnclesWork()
    {
        Do("tap WorkListener 100 200");
        Assert.Equal(Number.Zero, Data.MoneyCollection);
        Data.WorkCount = 1;
        // A forced count of 1 with no real worker yields 1 N per tap.
        Do("tap WorkListener 100 200");
        Assert.Equal("1 N", Data.MoneyCollection.ToString());
        // With a real worker earning 10 N, the tap adds a fifth of it, 2 N, giving 3 N in total.
        Do("click Btn_Create", "drop 0 WorkListener", "tap WorkListener 100 200");
        Assert.Equal("3 N", View.Text_MoneyCollection.text);
        Assert.Contains("sound: Get", Said());
        Transform item = View.RewardContent.Cast<Transform>().Last();
        // The reward label rises to y 280 within 0.5 s and is removed after another 0.5 s.
        Do("wait 0.5");
        Assert.Equal(280, item.localPosition.y, 3);
        Do("wait 0.5");
        Assert.Empty(View.RewardContent);
    }

    [Fact]
    public void IncomeAccruesEverySecond()
    {
        Do("click Btn_Create", "drop 0 WorkListener", "wait 3");
        Assert.Equal("30 N", View.Text_MoneyCollection.text);
    }

    [Fact]
    public void GatherMovesTheCollectionIntoMoney()
    {
        // The Gold animation events are fired by hand; Play and DeleteGameObject complete the move
        // of 10 N from the collection into money.
        Do("click Btn_Create", "drop 0 WorkListener", "wait 1", "click Btn_Gather", "event Gold Play", "event Gold DeleteGameObject");
        Assert.Contains("sound: Gather", Said());
        Assert.Equal("10 N", View.Text_Money.text);
        Assert.Equal("0 N", View.Text_MoneyCollection.text);
        Assert.Equal("You gathered 10 N!", View.UI_Tips.transform.Find("Text").GetComponent<Text>().text);
        Assert.Empty(View.GoldContent);
        Do("click Btn_Gather", "event Gold CloseGold");
        Assert.Null(GameObject.Find("Gold"));
    }

    [Fact]
    public void GiftShowsTheRewardUntilCollected()
    {
        // Pressing the gift removes it and opens UI_GetReward; collecting leaves no UI_ panel
        // shown.
        Do("down GiftAngel");
        Assert.Equal("UI_GetReward", Scene.Shown("UI_"));
        Assert.Null(GameObject.Find("GiftAngel"));
        Do("click Btn_Collect");
        Assert.Equal("", Scene.Shown("UI_"));
    }

    [Fact]
    public void AdPlaysOnlyOnline()
    {
        Do("click Btn_Ad_SpeedUp");
        Assert.Contains("Ad finished", Said());
        // Offline, only the request line is printed and the ad never plays.
        Do("net off", "click Btn_Ad_SpeedUp");
        Assert.Equal("play rewardad\n", Said());
    }

    [Fact]
    public void MenusOpenCloseMuteAndRank()
    {
        Do("click Btn_Store", "click Btn_Pause");
        Assert.Equal("UI_Pause, UI_Store", Scene.Shown("UI_"));
        // Muting swaps the button to the second sprite and silences the create sound.
        Do("click Btn_Back", "click Btn_Mute", "click Btn_Create");
        Assert.Equal("", Scene.Shown("UI_"));
        Assert.Same(View.Sprite_Mute[1], View.Btn_Mute.GetComponent<Image>().sprite);
        Assert.DoesNotContain("sound", Said());
        Do("click Btn_Mute", "click Btn_Create", "click Btn_Rank");
        Assert.Same(View.Sprite_Mute[0], View.Btn_Mute.GetComponent<Image>().sprite);
        Assert.Matches("sound: Create(.|\n)*leaderboard opens", Said());
    }

    [Fact]
    public void PanelsShowHideAndClose()
    {
        IBasePanel panel = View;
        panel.VisibleComponent(false);
        Assert.False(View.Btn_Store.gameObject.activeSelf);
        panel.VisibleComponent(true);
        Assert.True(View.UI_Store.activeSelf);
        panel.Close(false);
        Assert.False(View.gameObject.activeSelf);
        panel.Open();
        Assert.True(View.gameObject.activeSelf);
        panel.Close(true);
        // Compared with == instead of Assert.Null, because a destroyed Unity object equals null
        // only through UnityEngine.Object's overloaded operator.
        Assert.True(View == null);
    }

    [Fact]
    public void NumberPrintsTheLargestUnitReached()
    {
        // 1500 N prints as 1.5 K, in the largest unit reached, where 1 K is a thousand N.
        Assert.Equal("1.5 K", new Number("1500 N").ToString());
        Assert.Equal("80 N", (new Number("100 N") * 0.8f).ToString());
        Assert.True(Number.Zero == new Number("0 N"));
        Assert.True(new Number("1 K") != new Number("1 N"));
    }
}
