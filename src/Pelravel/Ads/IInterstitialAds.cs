/*
 * Interstitial ads: fetch one ahead, then show it with a success flag.
 */
namespace Pelravel.Ads
{
    public interface IInterstitialAds
    {
        void FetchInterstitialAds();
        bool ShowInterstitialAds();
    }
}
