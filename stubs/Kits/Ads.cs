// Stand-in for the ConsoliAds SDK (not the SDK): it shows nothing and logs each call in one line.
// No rewarded video is ever available unless a test's own call makes one so.
using System;
using StandIn;

public class ConsoliAds
{
    static ConsoliAds instance;
    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }
    public static event Action onRewardedVideoAdCompletedEvent;

    bool rewardedReady;

    /// <summary>For tests only: makes a rewarded video available (once).</summary>
    public void MakeRewardedVideoAvailableForTest() { rewardedReady = true; }

    public void initialize(bool userConsent) { Host.Print("[ads] initialize " + userConsent); }
    public void ShowBanner(int scene) { Host.Print("[ads] ShowBanner " + scene); }
    public void LoadRewarded(int scene) { Host.Print("[ads] LoadRewarded " + scene); }
    public void ShowInterstitial(int scene) { Host.Print("[ads] ShowInterstitial " + scene); }
    public bool IsRewardedVideoAvailable(int scene)
    {
        Host.Print("[ads] IsRewardedVideoAvailable " + scene + ": " + rewardedReady);
        return rewardedReady;
    }
    public void ShowRewardedVideo(int scene)
    {
        Host.Print("[ads] ShowRewardedVideo " + scene);
        if (!rewardedReady) return;
        rewardedReady = false;
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    internal static void Reset()
    {
        instance = null;
        onRewardedVideoAdCompletedEvent = null;
    }
}
