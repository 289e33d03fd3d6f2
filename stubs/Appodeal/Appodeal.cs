// Stand-in for the Appodeal ads SDK: no network. A banner stays on screen until hidden; a
// full-screen ad is shown and closed at once and noted for the next screen print, and a shown
// rewarded video counts as watched.
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1, REWARDED_VIDEO = 2, BANNER_TOP = 16;

        /// <summary>The banners on screen.</summary>
        public static readonly List<int> onScreen = new List<int>();
        /// <summary>The full-screen ads shown since the host last took them.</summary>
        public static readonly List<int> shown = new List<int>();

        /// <summary>Returns whether the ad was shown; with no network to wait on, it always is.</summary>
        public static bool show(int adTypes)
        {
            if (adTypes != BANNER_TOP) shown.Add(adTypes);
            else if (!onScreen.Contains(adTypes)) onScreen.Add(adTypes);
            return true;
        }

        public static void hide(int adTypes) => onScreen.Remove(adTypes);
    }
}
