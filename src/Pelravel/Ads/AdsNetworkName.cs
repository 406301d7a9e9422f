namespace Pelravel.Ads
{
    /// <summary>
    /// AdMob is the default value (AdPrecedency's banner and interstitial entry).
    /// </summary>
    public enum AdsNetworkName
    {
        AdMob,
        Applovin,
        Vungle
    }
}
