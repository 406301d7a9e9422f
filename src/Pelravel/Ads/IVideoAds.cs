/*
 * Video ads: availability, setup, and show with a success flag.
 */
namespace Pelravel.Ads
{
    public interface IVideoAds
    {
        bool IsAvailableVideoAds { get; }
        void InitializeVideoAds();
        bool ShowVideoAd();
    }
}
