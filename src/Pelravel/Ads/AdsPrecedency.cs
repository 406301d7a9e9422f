/*
 * Holds the first instance's precedency in a static, so AdsNetwork can ask for each ad type's
 * networks in order without a reference. Later instances leave the static unchanged.
 */
using UnityEngine;

namespace Pelravel.Ads
{
    /// <summary>
    /// Gives AdsNetwork the networks to try, in order, for each ad type.
    /// </summary>
    public class AdsPrecedency : MonoBehaviour
    {
        [SerializeField]
        private AdPrecedency precedency = new AdPrecedency();

        private static AdsPrecedency self;

        private void Awake()
        {
            if (self == null)
            {
                self = this;
            }
        }

        public static AdsNetworkName[] GetAllPriorityType(AdType adType)
        {
            // Reads self, so an AdsPrecedency must have woken first. A type outside the three
            // cases gets an empty array.
            switch (adType)
            {
                case AdType.Banner:
                    return self.precedency.BannerAds;
                case AdType.Interstitial:
                    return self.precedency.InterstitialAds;
                case AdType.Video:
                    return self.precedency.VideoAds;
                default:
                    return new AdsNetworkName[0];
            }
        }
    }
}
