/*
 * Shows Vungle video ads: Awake sets the app ID, initializes the SDK with the placement keys and
 * requests an ad, then Start subscribes to the start and finish events. PlayRewardedAd stores the
 * callback type and plays only when a network is reachable and the placement reports an ad
 * available. A finished ad goes through AdFinished to AdFinishedCallback.
 */
using System.Collections.Generic;
using UnityEngine;

public class VungleScript : MonoSingleton<VungleScript> {
    private string appID = string.Empty;
    private string iosAppID = "YOUR_IOS_APP_ID";
    private string androidAppID="YOUR_ANDROID_APP_ID";
    private string windowsAppID = "windows_app_id";
    private string placementID;
    /// <summary>
    /// Written by PlayRewardedAd only when a network is reachable.
    /// </summary>
    private int adCallbackType;

    void Awake() {
        appID = androidAppID;
        var placements = new Dictionary<string, bool>
        {{"YOUR_PLACEMENT_ID", false } };

        // The placement names are copied out of the dictionary keys into an array sized to their
        // count for Vungle.init.
        string[] keys = new string[placements.Keys.Count];
        placements.Keys.CopyTo(keys, 0);
        Vungle.init(appID, keys);
        LoadAd();
    }
    void Start() {
        // Handlers are attached in Start, after the init and load request in Awake.
        initializeEventHandlers();
        print("start");
    }

    private void initializeEventHandlers() {
        Vungle.onAdStartedEvent += placementID =>
        {
            DebugStatus();
            Debug.Log("Ad " + placementID + " is starting!Pause your game  animation or sound here.");
        };

        Vungle.onAdFinishedEvent += (placementID, args) =>
        {
            Debug.Log("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
            AdFinished(args);
        };
    }
    private void DebugStatus()
    {
        print("Vungle初始化成功");
    }

    private void LoadAd() {
        // PlayRewardedAd checks and plays this same placementID, so LoadAd must run first.
        placementID = "YOUR_PLACEMENT_ID";
        Vungle.loadAd(placementID);
    }


    public void PlayRewardedAd(int callbackType) {
        print("play rewardad");
        // With no network nothing happens, and adCallbackType keeps its previous value.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

        }
        else
        {
            adCallbackType = callbackType;
            // If no ad is loaded yet, nothing plays and only a log line is written.
            if (Vungle.isAdvertAvailable(placementID))
            {
                Vungle.playAd(placementID);
            }
            else
            {
                print("未加载");
            }
        }
    }
    

    private void AdFinished(AdFinishedEventArgs args) {
        AdFinishedCallback();
    }

    public void AdFinishedCallback()
    {
    }

    private void recover()
    {
    }

    private void Pause() {
    }
}
