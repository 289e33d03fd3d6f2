using AppodealAds.Unity.Api;
using UnityEngine;

/// <summary>
/// The game's ads: the top banner over the menus, an interstitial after every fifth game over,
/// and the rewarded video whose reward lets the flight go on.
/// </summary>
public class admaster {

    /// <summary>
    /// Game overs since the last interstitial.
    /// </summary>
    private static int count = 0;

    public static void ShowBanner()
    {
        Appodeal.show(Appodeal.BANNER_TOP);
    }

    public static void HideBanner()
    {
        Appodeal.hide(Appodeal.BANNER_TOP);
    }

    public static void ShowInterstitial()
    {
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

    /// <summary>
    /// A watched video hands its reward to the flight's game_master.
    /// </summary>
    public static void ShowVideo()
    {
        if (Appodeal.show(Appodeal.REWARDED_VIDEO))
        {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<game_master>().Reward();
        }
    }

    public static int GetCount()
    {
        return count;
    }

    public static void Dis()
    {
        count = 0;
    }

    public static void GameOver()
    {
        count++;
    }
}
