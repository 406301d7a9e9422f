/*
 * Covers the gem offers shown after a round and the buying of locked levels with gems. Each test
 * first clears the static isInitialize flag of Ads. It then plays level 1 from the picker and ends
 * the round on the spike, which brings up the game-over panel with its FreeCoin and CoinVideo
 * offers. Offers are looked up with inactive objects included, so their availability can be
 * checked while they are hidden. NoVideo marks the videos on both networks unavailable by
 * reflection.
 */
using System;
using System.Reflection;
using Pelravel.Ads;
using Pelravel.BonusOffer;
using UnityEngine;
using Xunit;
using static Pelravel.Data.Data;
using Inv = Pelravel.Inventory.Inventory;

public class StoreTests : EngineTest
{
    private const string Gem = "gems_currency_item_id";

    public StoreTests()
    {
        // Starts each test with Ads not initialized.
        typeof(Ads).GetField("isInitialize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    // From the level picker: plays level 1 and ends the round on the game-over panel.
    private static void Round(int points = 0)
    {
        // Eighty frames let the level open before any contacts are made.
        Click("Level 1", 80);
        for (int i = 0; i < points; i++)
            Engine.Contact(Find("Ball"), Find("Paddle Bottom"));
        End();
    }

    private static void End()
    {
        Engine.Contact(Find("Ball"), Find("Spike Bottom"));
        Engine.Frame();
    }

    private static bool On(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Includes inactive objects, so an offer can be read while it is hidden.
    /// </summary>
    private static T Offer<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>(true)[0];

    [Fact]
    public void FreeGemsAfterAGameThenEveryFourHours()
    {
        StartGame();
        Click("Level 1", 80);
        // Neither offer is available during play; they appear only after the round ends.
        Assert.False(Offer<FreeCoin>().IsAvailable);
        End();
        Assert.True(On("FreeCoin"));
        Click("FreeCoin");
        // The free claim gives 10 gems, counts one claim, stamps the current time and hides the
        // offer.
        Assert.Equal(10, Inv.GetItemBalance(Gem));
        Assert.Equal(1, Bonuses.TotalFreeCoinAquire);
        Assert.True((DateTime.Now - Bonuses.LastFreeCoinAquire).TotalSeconds < 5);
        Assert.False(On("FreeCoin"));

        Click("Home", 80);
        Round();
        Assert.False(On("FreeCoin"));
        // A claim 3 hours back is still inside the 4-hour wait. One 5 hours back is outside it, so
        // the next round offers free gems again.
        Bonuses.AquireFreeCoin(DateTime.Now.AddHours(-3));
        Assert.False(Offer<FreeCoin>().IsAvailable);
        Bonuses.AquireFreeCoin(DateTime.Now.AddHours(-5));
        Click("Home", 80);
        Round();
        Assert.True(On("FreeCoin"));
    }

    // No network has a video ready.
    private static void NoVideo()
    {
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance;
        object net = typeof(Ads).GetField("adsNetwork", F).GetValue(Offer<Ads>());
        // AdMob comes from Scenes, and AppLovin from the network object held by the Ads component.
        foreach (var ad in new[] { Scenes.AdMob, net.GetType().GetField("appLovin", F).GetValue(net) })
            ad.GetType().GetProperty("IsAvailableVideoAds").SetValue(ad, false);
    }

    [Fact]
    public void VideoGemsOnlyForAVideoWatchedToTheEnd()
    {
        StartGame();
        Click("Level 1", 80);
        Assert.False(Offer<CoinVideo>().IsAvailable);
        End();
        Assert.True(On("CoinVideo"));
        // Ten frames cover the tap sound and the video, after which 10 gems are credited.
        Click("CoinVideo", 10);
        Assert.False(On("CoinVideo"));
        Assert.Equal(10, Inv.GetItemBalance(Gem));
        // A report that the video was not watched to the end adds nothing, so the balance stays
        // 10.
        AdsEvents.OnUserWatchedEntireVideo(false);
        Assert.Equal(10, Inv.GetItemBalance(Gem));

        NoVideo();
        Click("Home", 80);
        Round();
        // With no network ready, the video offer is not shown after the next round.
        Assert.False(On("CoinVideo"));
    }

    [Fact]
    public void AVideoGoneDuringTheTapSoundLeavesTheOffersTappable()
    {
        StartGame();
        Round();
        Click("CoinVideo");
        NoVideo();
        // The video went away while the tap sound played, so nothing opened. The offer stays up,
        // and the free offer still responds to a click.
        Engine.Frame(10);
        Assert.True(On("CoinVideo"));
        Click("FreeCoin");
        Assert.Equal(10, Inv.GetItemBalance(Gem));
    }

    [Fact]
    public void BuyingALockedLevelTakesGemsOrAsksForMore()
    {
        StartGame();
        Inv.GiveItem(Gem, 15);
        // With 15 gems, buying level 2 for 10 leaves 5, selects the level and shows the success
        // dialog. CurrentLevelNumber 1 is the second level, counted from 0.
        Click("Level 2", 100);
        Assert.Equal("5", TextOf("Gem Balance Text"));
        Assert.True(Inv.HasBought("level_2"));
        Assert.False(On("Level 2 Lock") || On("Level 1 Selected"));
        Assert.True(On("Level 2 Selected") && On("Levels"));
        Assert.Equal(1, Level.CurrentLevelNumber);
        Assert.Equal("Congratulations!", TextOf("Dialog Title"));
        Assert.Equal("Successfully purchased!", TextOf("Dialog Body"));
        Click("Positive");
        Assert.False(On("Dialog"));

        Click("Level 3");
        Assert.NotEqual(0f, Find("Gem Balance").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.Equal("Buy Gems", TextOf("Dialog Title"));
        // Level 3 needs 15 more than the 5 held, so it costs 20. Nothing is spent, and the gem
        // balance is moved off an x of 0.
        Assert.Equal("You have 5 gems. You need 15 more gems to unlock this item.", TextOf("Dialog Body"));
        Assert.True(On("Level 3 Lock"));
        Assert.Equal(5, Inv.GetItemBalance(Gem));
        Assert.Equal(1, Level.CurrentLevelNumber);
        // Accepting the dialog opens the Buy Gems screen.
        Click("Positive", 90);
        Assert.Equal("Buy Gems", TextOf("Gems Title Bar Text"));
    }

    [Fact]
    public void ARestartKeepsScoresClaimsBalancesAndItems()
    {
        StartGame();
        Inv.GiveItem(Gem, 15);
        // The 15 gems plus 10 from the free claim make 25, and buying level 2 for 10 leaves the 15
        // expected after the restart.
        Round(3);
        Click("FreeCoin");
        DateTime claimed = Bonuses.LastFreeCoinAquire;
        StartGame();
        Assert.Equal(1, Bonuses.TotalFreeCoinAquire);
        Assert.Equal(claimed, Bonuses.LastFreeCoinAquire);
        Click("Level 2");
        Click("Positive");
        Round();

        StartGame();
        // The best score of 3 from the first round and the 2 games played survive the restarts.
        Assert.Equal(3, Level[0].Score.Best);
        Assert.Equal(2, Level[0].GamePlayed);
        Assert.Equal("15", TextOf("Gem Balance Text"));
        Assert.True(Inv.HasBought("level_2"));
        Assert.False(On("Level 2 Lock"));
        Assert.True(On("Level 3 Lock"));
    }
}
