// Stand-in for what the AdMob and AppLovin SDKs share: no ads are fetched; the state is kept for the host.
using System;

namespace Pelravel.Ads
{
    [Serializable]
    public abstract class StandInAd : IAds, IInterstitialAds, IVideoAds
    {
        public bool Initialized { get; protected set; }
        public bool InterstitialLoaded { get; protected set; }
        public bool IsAvailableVideoAds { get; protected set; }

        public void Initialize()
        {
            Initialized = true;
        }

        public void RegisterEvents()
        {
        }

        public void DeregisterEvents()
        {
        }

        public void FetchInterstitialAds()
        {
            InterstitialLoaded = Initialized;
        }

        public bool ShowInterstitialAds()
        {
            // The next one is fetched at once on close, so it stays loaded.
            if (!InterstitialLoaded) return false;
            AdsEvents.OnShowAd(AdType.Interstitial);
            AdsEvents.OnCloseAd(AdType.Interstitial);
            return true;
        }

        public void InitializeVideoAds()
        {
            IsAvailableVideoAds = Initialized;
        }

        public bool ShowVideoAd()
        {
            // Watched to the end; the next video is ready at once.
            if (!IsAvailableVideoAds) return false;
            AdsEvents.OnShowAd(AdType.Video);
            AdsEvents.OnUserWatchedEntireVideo(true);
            AdsEvents.OnCloseAd(AdType.Video);
            return true;
        }
    }
}
