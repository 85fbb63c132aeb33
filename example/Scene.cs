// The host's part, Unity's in the real game: builds the scene, runs frames and turns typed commands into taps
// and drags.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Seconds per simulated frame; the "wait" command splits its time into frames of this length.
    /// </summary>
    const float Step = 0.05f;

    /// <summary>
    /// Both are set by Build, and Do and Show read them, so Build must run before any command.
    /// </summary>
    public static UISplashView Splash;
    public static UIGameView Game;

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        foreach (Type t in components) obj.AddComponent(t);
        return obj;
    }

    /// <summary>Builds the scene on a screen of that size, as Unity loads it, and runs its first frame.</summary>
    public static void Build(int width, int height)
    {
        // Clears the objects of any earlier Build first, so that name lookups through Find cannot
        // land on a leftover object with the same name.
        Engine.Reset();
        Screen.width = width;
        Screen.height = height;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Prefabs hang under an inactive holder, out of the scene.
        Transform prefabs = Make("Prefabs", null).transform;
        // The holder is inactive, so nothing under it gets Awake or Start, and lookups by name or
        // type skip it. Clones keep the copied object's own active flag, so they come alive under
        // an active parent.
        prefabs.gameObject.SetActive(false);
        GameObject grid = Make("Grid", prefabs, typeof(ShovelGrid));
        Make("Icon", grid.transform, typeof(Image));
        GameObject gold = Make("Gold", prefabs);
        Make("Gold", gold.transform, typeof(Gold));
        GameObject reward = Make("RewardItem", prefabs);
        Make("Text", reward.transform, typeof(Text));
        Make("Icon", reward.transform, typeof(Image));
        Resources.Prefabs["Prefabs/Item/RewardItem"] = reward;

        // The manager is made before the views, so in the first frame GameManager's Awake, which
        // makes the data and the mediators, runs before theirs. Every Awake of that frame runs
        // before any Start, so TeachController.Start finds the mediator ready.
        GameObject manager = Make("GameManager", null, typeof(GameManager), typeof(AudioSource), typeof(AudioController),
            typeof(AnimationController), typeof(TeachController), typeof(LanguageManager), typeof(VungleScript));
        // PlaySound indexes this array by AudioType value, so one clip is made per enum name,
        // ordered by value and named after it.
        manager.GetComponent<AudioController>().Clips = Enum.GetNames(typeof(AudioType)).Select(n => new AudioClip { name = n }).ToArray();

        Splash = Make("UISplashView", null, typeof(UISplashView), typeof(CanvasScaler), typeof(CanvasGroup)).GetComponent<UISplashView>();
        Splash.Btn_Start = Make("Btn_Start", Splash.transform, typeof(Button)).GetComponent<Button>();

        // The game view's fields, filled as the inspector would: one child object per field.
        Game = Make("UIGameView", null, typeof(UIGameView), typeof(CanvasScaler)).GetComponent<UIGameView>();
        Transform view = Game.transform;
        // DeclaredOnly takes only UIGameView's own public fields, not inherited ones. A field of
        // any type not handled below keeps its default.
        foreach (FieldInfo f in typeof(UIGameView).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = f.FieldType;
            // Buttons also get an Image, because OnClickMute sets the sprite on Btn_Mute's Image.
            if (type == typeof(Button)) f.SetValue(Game, Make(f.Name, view, typeof(Button), typeof(Image)).GetComponent<Button>());
            else if (type == typeof(Button[])) f.SetValue(Game, new[] { Make(f.Name, view, typeof(Button)).GetComponent<Button>() });
            else if (type == typeof(Text)) f.SetValue(Game, Make(f.Name, Make(f.Name + "Holder", view).transform, typeof(Text)).GetComponent<Text>());
            else if (type == typeof(Transform)) f.SetValue(Game, Make(f.Name, view).transform);
            else if (type == typeof(Sprite[])) f.SetValue(Game, new[] { new Sprite(), new Sprite() });
            else if (type == typeof(GameObject))
            {
                // Grid and Gold are the prefabs above; the other objects are pop-ups, hidden until shown.
                GameObject obj = f.Name == "Grid" ? grid : f.Name == "Gold" ? gold : Make(f.Name, view);
                // Grid and Gold stay active themselves but remain out of the scene under the
                // inactive holder.
                obj.SetActive(obj == grid || obj == gold);
                f.SetValue(Game, obj);
            }
        }
        // This is the child that the "ShowTips" notification writes its text into.
        Make("Text", Game.UI_Tips.transform, typeof(Text));
        Game.GridContent.gameObject.AddComponent<ActionListener>();
        foreach (string zone in new[] { "TeachListener", "Bg", "DeleteListener", "WorkListener" })
        {
            Make(zone, view, typeof(ActionListener));
        }
        Make("Money", view.Find("DeleteListener"), typeof(Text)).transform.localScale = Vector3.zero;
        Make("GiftAngel", view, typeof(GiftAngel));
        Engine.Frame(Step);
    }

    /// <summary>
    /// Throws for a missing or hidden object, and Program prints that as an error line.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>
    /// Counts GridContent's children in order; an index past the last one throws.
    /// </summary>
    public static ShovelGrid Cell(int index) => Game.GridContent.Cast<Transform>().ElementAt(index).GetComponent<ShovelGrid>();

    /// <summary>Shown children of the game view named so, e.g. "UI_" for pop-ups.</summary>
    public static string Shown(string prefix)
    {
        // Takes only direct children whose own flag is active, joined in child order. Gives ""
        // when none match, or for example "UI_Store, UI_Pause" when both are open.
        return string.Join(", ", Game.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.name.StartsWith(prefix)).Select(t => t.name));
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    public static void Do(string line)
    {
        // A blank line gives no words, so the switch sees null and does nothing. A command missing
        // an argument throws when it reads w[...], and Program reports it.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // One fresh event per command; its position stays zero unless tap or drag sets it.
        var e = new PointerEventData();
        switch (w.FirstOrDefault())
        {
            case null: break;
            case "click": Find(w[1]).GetComponent<Button>().onClick.Invoke(); break;
            case "down": Find(w[1]).GetComponent<IPointerDownHandler>().OnPointerDown(e); break;
            case "enter": Find(w[1]).GetComponent<IPointerEnterHandler>().OnPointerEnter(e); break;
            case "exit": Find(w[1]).GetComponent<IPointerExitHandler>().OnPointerExit(e); break;
            // tap NAME X Y: for example, "tap Bg 100 200" sends a click at (100, 200).
            case "tap": e.position = new Vector2(Number(w[2]), Number(w[3])); Find(w[1]).GetComponent<IPointerClickHandler>().OnPointerClick(e); break;
            // drag INDEX X Y presses the cell and then drags it: "drag 0 300 400" puts cell 0's
            // Icon at (300, 400).
            case "drag": e.position = new Vector2(Number(w[2]), Number(w[3])); Cell(int.Parse(w[1])).OnPointerDown(e); Cell(int.Parse(w[1])).OnDrag(e); break;
            // drop INDEX NAME: the press first sets pointerPress to the cell's object, so the drop
            // target can tell which cell was dragged onto it.
            case "drop": Cell(int.Parse(w[1])).OnPointerDown(e); Find(w[2]).GetComponent<IDropHandler>().OnDrop(e); break;
            case "event": Find(w[1]).SendMessage(w[2]); break;
            case "net": Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
            // "wait 0.12" runs frames of 0.05, 0.05 and 0.02 seconds. The 0.001 margin stops float
            // leftovers from adding a near-empty extra frame.
            case "wait": for (float left = Number(w[1]); left > 0.001f; left -= Step) Engine.Frame(Math.Min(Step, left)); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command, see README.md"); break;
        }
    }

    static void Show()
    {
        GamePlayerDataModel data = GamePlayerDataModel.Instance;
        Console.WriteLine($"money {data.Money} | collection {data.MoneyCollection} | per second {data.MoneyPerSec} | work count {data.WorkCount} | first play {data.IsFirstPlay}");
        // One entry per cell: its index, then "empty" or its price, with " working" added once its
        // uncle works, for example "0: 100 N working".
        var cells = Game.GridContent.Cast<Transform>().Select(t => t.GetComponent<ShovelGrid>().Container)
            .Select((c, i) => i + ": " + (!c.HasData ? "empty" : c.Data.Price + (c.IsWorking ? " working" : "")));
        Console.WriteLine($"splash {(Splash.gameObject.activeSelf ? "shown" : "hidden")} | cells [{string.Join(", ", cells)}] | pop-ups: {Shown("UI_")} | guide: {Shown("Teach_")}");
    }
}
