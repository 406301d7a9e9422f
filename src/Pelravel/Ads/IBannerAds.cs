/*
 * Banner ads: set up, show with a success flag, and hide.
 */
namespace Pelravel.Ads
{
    public interface IBannerAds
    {
        void InitializeBannerAds();
        bool ShowBannerAds();
        void HideBannerAds();
    }
}
