/*
 * Static ad event hooks, each starting as an empty delegate so invoking one without subscribers
 * does not throw.
 */
using System;

namespace Pelravel.Ads
{
    public class AdsEvents
    {
        public static Action<AdType> OnShowAd = (a) => { };
        public static Action<AdType> OnCloseAd = (a) => { };
        public static Action<bool> OnUserWatchedEntireVideo = (a) => { };
        public static Action OnAdsInitialize = () => { };
    }
}
