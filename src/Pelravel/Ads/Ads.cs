/*
 * Acts as a singleton front end for ads and forwards every request to the serialized AdsNetwork.
 * Start subscribes to inventory initialization and to show-ad events. When the inventory is ready,
 * it initializes the network and shows a banner unless RemoveAd was bought. It then sets
 * isInitialize and raises OnAdsInitialize. Static fields track the ad type last requested and last
 * viewed. AdPrecedency holds serialized per-type lists of network names.
 */
using System;
using UnityEngine;
using Pelravel.Singleton;
using Pelravel.Extensions;
using Pelravel.Inventory;

namespace Pelravel.Ads
{
    /// <summary>
    /// Banner and interstitial lists default to one element holding the enum's default value. The
    /// video list defaults to Vungle.
    /// </summary>
    [Serializable]
    public class AdPrecedency
    {
        [SerializeField]
        private AdsNetworkName[] bannerAds = new AdsNetworkName[1];
        [SerializeField]
        private AdsNetworkName[] interstitialAds = new AdsNetworkName[1];
        [SerializeField]
        private AdsNetworkName[] videoAds = new AdsNetworkName[] { AdsNetworkName.Vungle };

        public AdsNetworkName[] BannerAds
        {
            get { return bannerAds; }
        }
        public AdsNetworkName[] InterstitialAds
        {
            get { return interstitialAds; }
        }
        public AdsNetworkName[] VideoAds
        {
            get { return videoAds; }
        }
    }
    public class Ads : Singleton<Ads>
    {
        [SerializeField]
        private bool debugLog;
        [SerializeField]
        private AdsNetwork adsNetwork;

        public static GameObject GameObject
        {
            get { return self.gameObject; }
        }

        /// <summary>
        /// Is availabe Video to show Ads
        /// </summary>
        public static bool IsAvailableVideoAds
        {
            get
            {
                // Before initialization the network's dictionary is still empty, and its indexer
                // lookups would throw, so this returns false early. Reading the property
                // afterwards also caches the found video network inside AdsNetwork.
                if (!isInitialize)
                    return false;

                return self.adsNetwork.IsAvailableVideoAds;
            }
        }

        public static bool DebugLog
        {
            get { return self.debugLog; }
        }

        private static AdType requestedAd;
        public static AdType CurrentRequestedAd
        {
            get { return requestedAd; }
        }

        private static AdType lastViewedAd;
        public static AdType LastViewdAd
        {
            get { return lastViewedAd; }
        }

        private static bool isInitialize;
        public static bool IsInitialize
        {
            get { return isInitialize; }
        }
       
        private void Start()
        {
            InventoryEvents.OnInventoryInitialize += OnInventoryInitialize;
            AdsEvents.OnShowAd += OnShowAd;
        }

        private void OnInventoryInitialize()
        {
            Initialize();

            // Show banner automatically
            // If not ad
            if (!Inventory.Inventory.HasBought(Inventory.Inventory.StoreAssets.RemoveAd.ItemId))
            {
                ShowAds(AdType.Banner);
            }

            // The flag is set only after the banner request, so IsAvailableVideoAds still reports
            // false during that call. Listeners of OnAdsInitialize already see IsInitialize as
            // true.
            isInitialize = true;
            AdsEvents.OnAdsInitialize();
        }   

        private void OnShowAd(AdType adType)
        {
            // Don't count banner type ad
            if (adType != AdType.Banner)
            {
                lastViewedAd = adType;
            }
        }

        public static void Initialize()
        {
            self.adsNetwork.Initialize();
        }

        public static void HideBannerAds()
        {
            self.adsNetwork.HideBannerAds();
        }
        /// <summary>
        /// Show random type of Ads network
        /// </summary>
        /// <param name="adType"></param>
        /// <param name="rememberViewedAd">If we wanna know how long did we last watched ad</param>
        public static bool ShowAds(AdType adType, bool rememberViewedAd = true)
        {
            // With tracking on, the previous request shifts into lastViewedAd. Example:
            // ShowAds(Interstitial) then ShowAds(Video) leaves lastViewedAd = Interstitial and
            // requestedAd = Video. With tracking off, both fields stay unchanged.
            if (rememberViewedAd)
            {
                lastViewedAd = requestedAd;
                requestedAd = adType;
            }

            return self.adsNetwork.ShowAds(adType);
        }

        private void OnDestroy()
        {
            // The events are static, so without unsubscribing they would keep calling this
            // destroyed instance.
            adsNetwork.DeregisterEvents();

            InventoryEvents.OnInventoryInitialize -= OnInventoryInitialize;
            AdsEvents.OnShowAd -= OnShowAd;
        }
    }
}
