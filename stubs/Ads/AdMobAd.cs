// Stand-in for the AdMob (Google Mobile Ads) SDK: no ads are fetched; the state is kept for the host.
using System;

namespace Pelravel.Ads
{
    [Serializable]
    public class AdMobAd : IAds, IBannerAds, IInterstitialAds, IVideoAds
    {
        public bool Initialized { get; private set; }
        public bool BannerLoaded { get; private set; }
        public bool BannerShown { get; private set; }
        public bool InterstitialLoaded { get; private set; }
        public bool IsAvailableVideoAds { get; private set; }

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

        public void InitializeBannerAds()
        {
            BannerLoaded = Initialized;
        }

        public bool ShowBannerAds()
        {
            if (!BannerLoaded) return false;
            BannerShown = true;
            AdsEvents.OnShowAd(AdType.Banner);
            return true;
        }

        public void HideBannerAds()
        {
            if (!BannerShown) return;
            BannerShown = false;
            AdsEvents.OnCloseAd(AdType.Banner);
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
