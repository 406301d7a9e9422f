// Stand-in for the AdMob (Google Mobile Ads) SDK: no ads are fetched; the state is kept for the host.
using System;

namespace Pelravel.Ads
{
    [Serializable]
    public class AdMobAd : StandInAd, IBannerAds
    {
        public bool BannerLoaded { get; private set; }
        public bool BannerShown { get; private set; }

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
    }
}
