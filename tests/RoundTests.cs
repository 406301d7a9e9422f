/*
 * Plays rounds of the paddle game through its real scenes. Play restarts the game, unlocking a
 * later level by granting its item and restarting again, then opens that level and stops on the
 * frame the Game object appears. Tests then move the paddles with Engine.Hold and fire ball
 * contacts with Engine.Contact. They read back paddle positions, the score text, inventory
 * balances and the saved level data from Data.
 */
using System;
using Pelravel.Ads;
using Pelravel.Inventory;
using UnityEngine;
using Xunit;
using static Pelravel.Data.Data;

public class RoundTests : EngineTest
{
    // Opens 0-based level n from the picker; returns once GamePlay is built, before its first frame.
    private static void Play(int n)
    {
        StartGame();
        // Levels after the first unlock only when their level item is owned, and the second
        // restart lets the picker see it.
        if (n > 0)
        {
            Inventory.GiveItem("level_" + (n + 1), 1);
            StartGame();
        }
        Click("Level " + (n + 1));
        // The level opens after a scene change, so frames run until the Game object exists.
        while (GameObject.Find("Game") == null)
            Engine.Frame();
    }

    private static float X(string pad) => Find("Paddle " + pad).transform.position.x;

    // Which way each paddle goes while the screen is held (0 when absent).
    private static (int, int) Ways()
    {
        Engine.Frame();
        // A missing top paddle reads as 0 here and gives 0 in the result.
        float b = X("Bottom"), t = GameObject.Find("Paddle Top") ? X("Top") : 0f;
        Engine.Hold(true);
        Engine.Frame(3);
        return (Math.Sign(X("Bottom") - b), GameObject.Find("Paddle Top") ? Math.Sign(X("Top") - t) : 0);
    }

    [Fact]
    public void EachLevelHasItsPaddlesAndWays()
    {
        Play(0);
        // Level 1 has one bottom paddle going left and a bottom spike. Level 2 adds a top paddle
        // and spike, with both paddles going left. Level 3's top paddle goes right.
        Assert.Equal((-1, 0), Ways());
        Assert.Null(GameObject.Find("Paddle Top") ?? GameObject.Find("Spike Top"));
        Find("Spike Bottom");
        Play(1);
        Assert.Equal((-1, -1), Ways());
        Find("Spike Top");
        Play(2);
        Assert.Equal((-1, 1), Ways());
    }

    [Fact]
    public void HoldMovesReleaseReversesEdgeStopsEndFreezes()
    {
        Play(1);
        Engine.Hold(true);
        Engine.Frame();
        // The first held frame does not move the paddle yet.
        Assert.Equal(0f, X("Bottom"));
        Engine.Frame(60);
        float edge = X("Bottom");
        // Sixty more frames bring the paddle to the left edge near -2, where five further frames
        // leave it still.
        Assert.InRange(edge, -2.1f, -1.8f);
        Engine.Frame(5);
        Assert.Equal(edge, X("Bottom"));
        Engine.Hold(false);
        Engine.Frame(5);
        // Releasing reverses the paddle, so it leaves the edge to the right.
        Assert.True(X("Bottom") > edge);
        Engine.Contact(Find("Ball"), Find("Spike Bottom"));
        float b = X("Bottom"), t = X("Top");
        Engine.Hold(true);
        Engine.Frame(5);
        // After the spike contact the round is over, and holding moves neither paddle.
        Assert.Equal((b, t), (X("Bottom"), X("Top")));
    }

    [Fact]
    public void PaddleContactScoresAPoint()
    {
        Play(0);
        Engine.Frame();
        Engine.Contact(Find("Ball"), Find("Paddle Bottom"));
        Engine.Contact(Find("Ball"), Find("Paddle Bottom"));
        Assert.Equal("2", TextOf("Score"));
        // Each contact scores at once, without a frame in between, so two contacts give 2.
        Assert.Equal(2, Level.Current.Score.Current);
    }

    [Fact]
    public void BallTakesAGem()
    {
        Play(0);
        Engine.Frame();
        var gem = Find("Gem");
        // A paddle touching the gem leaves it in place; only the ball takes it.
        Engine.Contact(Find("Paddle Bottom"), gem);
        Assert.True(gem.activeSelf);
        // Cleared so the check below sees only sounds from the gem pickup.
        AudioSource.Played.Clear();
        Engine.Contact(Find("Ball"), gem);
        Assert.Equal(1, Inventory.GetItemBalance("gems_currency_item_id"));
        Assert.Equal("1", TextOf("Hud Gem Count"));
        Assert.Contains("Point", AudioSource.Played);
        Assert.False(gem.activeSelf);
    }

    [Fact]
    public void SpikeEndsTheRoundOnceAndItIsKept()
    {
        DateTime t0 = DateTime.Now;
        Play(0);
        Engine.Frame();
        GameObject ball = Find("Ball"), spike = Find("Spike Bottom");
        Engine.Contact(ball, Find("Paddle Bottom"));
        Engine.Contact(ball, Find("Paddle Bottom"));
        // The second spike contact and the paddle hit after it change nothing: the round ended
        // once, and the score stays 2.
        Engine.Contact(ball, spike);
        Engine.Contact(ball, spike);
        Engine.Contact(ball, Find("Paddle Bottom"));
        Find("GameOver");
        Assert.Equal("2", TextOf("Score"));
        // The ads data records a game start time taken during this test.
        Assert.InRange(Find("Ads").GetComponent<AdsData>().GameStartDateTime, t0, DateTime.Now);
        Play(0);
        // The next start keeps the ended round: one game played and a best of 2, while the new
        // round's score text starts at 0.
        Assert.Equal((1, 2), (Level[0].GamePlayed, Level[0].Score.Best));
        Engine.Frame();
        Assert.Equal("0", TextOf("Score"));
    }
}
