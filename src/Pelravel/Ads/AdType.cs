/*
 * The three ad kinds that AdsPrecedency maps to network lists.
 */
namespace Pelravel.Ads
{
    public enum AdType
    {
        Banner,
        Interstitial,
        Video
    }
}
