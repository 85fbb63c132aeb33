// Stand-in for the Vungle ad SDK: no ad is shown. A placement given to init is available once loaded, and
// playAd raises the started and then the finished event of a completed view.
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs
{
    public bool WasCallToActionClicked;
    public bool IsCompletedView;
}

public static class Vungle
{
    static string[] placements = new string[0];
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string appId, string[] placementIds)
    {
        placements = placementIds;
        loaded.Clear();
    }

    public static void loadAd(string placementId)
    {
        if (Array.IndexOf(placements, placementId) >= 0) loaded.Add(placementId);
    }

    public static bool isAdvertAvailable(string placementId) => loaded.Contains(placementId);

    public static void playAd(string placementId)
    {
        onAdStartedEvent?.Invoke(placementId);
        onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
    }
}
