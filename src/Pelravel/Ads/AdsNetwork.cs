/*
 * Keeps the AdMob and AppLovin networks in a dictionary keyed by network name and dispatches ad
 * requests in priority order. Initialize must run first: it fills the dictionary, initializes each
 * network and registers network events. Banner setup and interstitial prefetch run only when
 * RemoveAd hasn't been bought. ShowAds walks the priority list for the requested type and stops at
 * the first network that shows successfully. The IsAvailableVideoAds getter caches the first ready
 * video network, and ShowAds uses that cache for video requests.
 */
using System;
using Pelravel.Extensions;
using UnityEngine;
using System.Collections.Generic;
using Pelravel.Inventory;
using Pelravel.Singleton;

namespace Pelravel.Ads
{
    [Serializable]
    public class AdsNetwork
    {
        [SerializeField]
        private AdMobAd adMob;
        [SerializeField]
        private AppLovinAd appLovin;

        /// <summary>
        /// Only AdMob and Applovin are ever added, so the indexer throws KeyNotFoundException for
        /// any other name.
        /// </summary>
        private Dictionary<AdsNetworkName, IAds> adsNetworkDict = new Dictionary<AdsNetworkName, IAds>();
        /// <summary>
        /// Set only by the IsAvailableVideoAds getter. It is null until that getter runs or when no
        /// video network is ready.
        /// </summary>
        private IVideoAds availabeVideoAdsNetwork;

        /// <summary>
        /// Is available Video to show Ads
        /// </summary>
        public bool IsAvailableVideoAds
        {
            get
            {
                // Networks are checked in priority order, and the first one that implements
                // IVideoAds and reports a ready video wins.
                var availableVideoNameArray = AdsPrecedency.GetAllPriorityType(AdType.Video);
                if (availableVideoNameArray.Length > 0)
                {
                    for (int i = 0; i < availableVideoNameArray.Length; i++)
                    {
                        var currentAdsNetwork = adsNetworkDict[availableVideoNameArray[i]];
                        if (currentAdsNetwork is IVideoAds && ((IVideoAds)currentAdsNetwork).IsAvailableVideoAds)
                        {
                            availabeVideoAdsNetwork = ((IVideoAds)currentAdsNetwork);
                            return true;
                        }
                    }
                }

                availabeVideoAdsNetwork = null;
                return false;
            }
        }

        public void Initialize()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so a second Initialize
            // call fails here.
            adsNetworkDict.Add(AdsNetworkName.AdMob, adMob);
            adsNetworkDict.Add(AdsNetworkName.Applovin, appLovin);
            bool hasBoughtRemoveAd = Inventory.Inventory.HasBought(Inventory.Inventory.StoreAssets.RemoveAd.ItemId);

            foreach (var adsNetwork in adsNetworkDict)
            {
                adsNetwork.Value.Initialize();

                if (!hasBoughtRemoveAd && adsNetwork.Value is IBannerAds)
                    ((IBannerAds)adsNetwork.Value).InitializeBannerAds();

                if (!hasBoughtRemoveAd && adsNetwork.Value is IInterstitialAds)
                    ((IInterstitialAds)adsNetwork.Value).FetchInterstitialAds();

                // Video setup runs whether or not RemoveAd was bought.
                if (adsNetwork.Value is IVideoAds)
                    ((IVideoAds)adsNetwork.Value).InitializeVideoAds();
            }

            RegisterEvents();
        }

        public bool ShowAds(AdType adsType)
        {
            var availableAdsNameArray = AdsPrecedency.GetAllPriorityType(adsType);

            if (availableAdsNameArray.Length > 0)
            {
                for (int i = 0; i < availableAdsNameArray.Length; i++)
                {
                    // If this video ads we have to use the one we found before we check
                    if (adsType == AdType.Video && availabeVideoAdsNetwork != null) return availabeVideoAdsNetwork.ShowVideoAd();

                    // Network type
                    var availableNetwork = adsNetworkDict[availableAdsNameArray[i]];
                    // show ads is fail, will continue to next type of ads
                    if (Show(adsType, availableNetwork))
                        return true;
                }
            }

            // Reached when the priority list is empty or every network failed to show.
            return false;
        }

        private bool Show(AdType type, IAds adsNetwork)
        {
            // Each case checks the interface before casting, so a network lacking that ad kind
            // returns false and the caller tries the next one.
            switch (type)
            {
                case AdType.Banner:
                    return adsNetwork is IBannerAds && ((IBannerAds)adsNetwork).ShowBannerAds();
                case AdType.Interstitial:
                    return adsNetwork is IInterstitialAds && ((IInterstitialAds)adsNetwork).ShowInterstitialAds();
                case AdType.Video:
                    return adsNetwork is IVideoAds && ((IVideoAds)adsNetwork).ShowVideoAd();
                default:
                    return false;
            }
        }

        public void HideBannerAds()
        {
            foreach (var adsNetwork in adsNetworkDict)
            {
                // Hides banners on every banner-capable network, not just the one that showed.
                if (adsNetwork.Value is IBannerAds) ((IBannerAds)adsNetwork.Value).HideBannerAds();
            }
        }

        public void RegisterEvents()
        {
            foreach (var adsNetwork in adsNetworkDict)
            {
                adsNetwork.Value.RegisterEvents();
            }
        }

        public void DeregisterEvents()
        {
            foreach (var adsNetwork in adsNetworkDict)
            {
                adsNetwork.Value.DeregisterEvents();
            }
        }
    }
}
