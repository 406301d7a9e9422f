/*
 * Checks how the ad front end starts its networks and picks one to show, driving the Ads class
 * through StartGame and flipping each network's ready flags by reflection. Each test's constructor
 * wipes the static state of the Ads class and hooks a shared counter onto the show event, so the
 * counter tells how many ads actually went out. The AppLovin network is reached only through
 * private fields of the Ads component, while the AdMob one comes from Scenes.
 */
using System;
using System.Reflection;
using Pelravel.Ads;
using Pelravel.Inventory;
using UnityEngine;
using Xunit;

public class AdsTests : EngineTest
{
    /// <summary>
    /// Limits reflection to members declared on the type itself, private ones included, both static
    /// and instance.
    /// </summary>
    private const BindingFlags B = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
    /// <summary>
    /// Counts ads shown since the last reset; it is static because the handler on the static event
    /// is static.
    /// </summary>
    private static int shows;

    public AdsTests()
    {
        ResetAds();
        // Removing before adding keeps exactly one Count handler on the static event, since xUnit
        // runs this constructor once per test.
        AdsEvents.OnShowAd -= Count;
        AdsEvents.OnShowAd += Count;
    }

    private static void Count(AdType t) => shows++;

    private static void ResetAds()
    {
        // Puts a new default-constructed value into every non-public static field declared on Ads,
        // so a bool goes back to false and a reference field gets a fresh object, and the next
        // start-up runs as if for the first time.
        foreach (var f in typeof(Ads).GetFields(B))
            if (f.IsStatic) f.SetValue(null, Activator.CreateInstance(f.FieldType));
    }

    private static object F(object o, string n) => o.GetType().GetField(n, B).GetValue(o);

    /// <summary>
    /// Follows the Ads component to its adsNetwork field, then to that object's appLovin field.
    /// </summary>
    private static AppLovinAd Lovin => (AppLovinAd)F(F(Ads.GameObject.GetComponent<Ads>(), "adsNetwork"), "appLovin");

    private static void Set(object ad, string p, bool v) => ad.GetType().GetProperty(p).SetValue(ad, v);

    [Fact]
    public void StartUpSetsUpNetworksAndABannerUnlessAdsAreRemoved()
    {
        int fired = 0;
        // 100 if the event fires before IsInitialize is true
        Action h = () => fired += Ads.IsInitialize ? 1 : 100;
        AdsEvents.OnAdsInitialize += h;
        StartGame();
        AdMobAd m = Scenes.AdMob;
        Assert.True(m.Initialized && m.BannerShown && m.InterstitialLoaded && m.IsAvailableVideoAds);
        Assert.True(Lovin.Initialized && Lovin.InterstitialLoaded && Lovin.IsAvailableVideoAds);
        // Exactly 1 means the initialize event fired once and only after IsInitialize was already
        // true; an early fire would have added 100.
        Assert.Equal(1, fired);

        // Owning the remove-ads item before the second start makes that run skip the banner and
        // interstitial but keep videos.
        Inventory.GiveItem("adremove", 1);
        ResetAds();
        StartGame();
        m = Scenes.AdMob;
        // Detached before the asserts, so a failure cannot leave the handler on the static event
        // for later tests.
        AdsEvents.OnAdsInitialize -= h;
        Assert.True(m.Initialized && m.IsAvailableVideoAds && Lovin.IsAvailableVideoAds);
        Assert.False(m.BannerLoaded || m.BannerShown || m.InterstitialLoaded || Lovin.InterstitialLoaded);
        Assert.True(Ads.IsInitialize);
        // The second start fired the event once more, again with IsInitialize true, so 1 + 1 = 2.
        Assert.Equal(2, fired);
    }

    [Fact]
    public void ShowAdsWalksThePrecedenceUntilANetworkShows()
    {
        StartGame();
        shows = 0;
        Assert.True(Ads.ShowAds(AdType.Interstitial));
        Assert.Equal(1, shows);
        // AdMob shows first. With its interstitial marked unloaded, the request falls through to
        // AppLovin, and with both unloaded nothing shows, which leaves the counter at 2.
        Set(Scenes.AdMob, "InterstitialLoaded", false);
        Assert.True(Ads.ShowAds(AdType.Interstitial));
        Set(Lovin, "InterstitialLoaded", false);
        Assert.False(Ads.ShowAds(AdType.Interstitial));
        Assert.Equal(2, shows);

        Set(Scenes.AdMob, "IsAvailableVideoAds", false);
        // Video counts as available while either network has one, and AppLovin still does here.
        Assert.True(Ads.IsAvailableVideoAds);
        Set(Scenes.AdMob, "IsAvailableVideoAds", true);
        Assert.True(Ads.ShowAds(AdType.Video));
        // The test expects the play to go to the network that the last availability check picked
        // (AppLovin, above), so it fails even though AdMob is ready again.
        Set(Lovin, "IsAvailableVideoAds", false);
        Assert.False(Ads.ShowAds(AdType.Video), "plays on the network that reported it ready");
        Set(Scenes.AdMob, "IsAvailableVideoAds", false);
        Assert.False(Ads.IsAvailableVideoAds);
        Set(Scenes.AdMob, "IsAvailableVideoAds", true);
        Assert.True(Ads.ShowAds(AdType.Video));
        // Two interstitials plus the videos at the first and last play; the failed plays add
        // nothing.
        Assert.Equal(4, shows);
    }

    [Fact]
    public void VideoIsAvailableOnlyAfterStartUpWhenANetworkHasOne()
    {
        Engine.Reset();
        Scenes.Start();
        // Right after Scenes.Start and before any frame, no video counts as available; two frames
        // make one available.
        Assert.False(Ads.IsAvailableVideoAds);
        Engine.Frame(2);
        Assert.True(Ads.IsAvailableVideoAds);
        Set(Scenes.AdMob, "IsAvailableVideoAds", false);
        Assert.True(Ads.IsAvailableVideoAds);
        Set(Lovin, "IsAvailableVideoAds", false);
        Assert.False(Ads.IsAvailableVideoAds);
    }

    [Fact]
    public void HideBannerAndTheViewedAndRequestedAds()
    {
        StartGame();
        Ads.HideBannerAds();
        Assert.False(Scenes.AdMob.BannerShown);
        Ads.ShowAds(AdType.Interstitial);
        // Passing false records the video as last viewed but leaves the requested type at
        // Interstitial.
        Ads.ShowAds(AdType.Video, false);
        Assert.Equal(AdType.Video, Ads.LastViewdAd);
        Assert.Equal(AdType.Interstitial, Ads.CurrentRequestedAd);
        Assert.True(Ads.ShowAds(AdType.Banner));
        Assert.True(Scenes.AdMob.BannerShown);
        // The banner request moves the earlier requested type, Interstitial, into LastViewdAd
        // rather than the video.
        Assert.Equal(AdType.Interstitial, Ads.LastViewdAd);
        Assert.Equal(AdType.Banner, Ads.CurrentRequestedAd);
    }
}
