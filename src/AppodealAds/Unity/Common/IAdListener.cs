/*
 * Declares the callbacks an ad implementation invokes to report a reward, load success or failure,
 * and the open and close sequence.
 */
namespace AppodealAds.Unity.Common
{
    internal interface IAdListener
    {
        void FireRewardUser(int amount);

        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
