/*
 * Drives the game's social sign-in and reporting through whole runs. Run rebuilds the scenes, sets
 * Social offline or online and applies inspector values to GameCenter before its first frame. Play
 * and End score points in level 1 and finish the round, and Open taps a menu button, opening the
 * menu first when needed. Tests read back the stored sign-in preference, the progress and scores
 * Social received, the screen it opened and whether the first achievement is complete. The last
 * test checks the native capture-capabilities response wrapper against objects made by
 * VideoManager.
 */
using System;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using Pelravel.GameCenter;
using Pelravel.Ui;
using UnityEngine;
using Xunit;
using Status = GooglePlayGames.Native.Cwrapper.CommonErrorStatus.ResponseStatus;

public class GameCenterTests : EngineTest
{
    private const string Key = "remember_auth", A1 = "achievement_level_1";

    // A new run; GameCenter takes these inspector values and Social its network before the first frame.
    private static GameCenter Run(bool offline = false, params (string, object)[] fields)
    {
        Engine.Reset();
        Scenes.Start();
        Social.Offline = offline;
        var center = Engine.Set(UnityEngine.Object.FindObjectOfType<GameCenter>(), fields);
        // Twelve frames let GameCenter finish its start-up sign-in attempt before the test reads
        // any results.
        Engine.Frame(12);
        return center;
    }

    private static void Hit(string name)
    {
        Engine.Contact(Find("Ball"), Find(name));
        Engine.Frame();
    }

    // From the level picker: opens level 1 and scores this many points.
    private static void Play(int points)
    {
        Click("Level 1", 100);
        for (int i = 0; i < points; i++)
            Hit("Paddle Bottom");
    }

    private static void End()
    {
        Hit("Spike Bottom");
        Click("Home", 100);
    }

    // Taps a menu button: nothing opens before the click sound ends.
    private static void Open(string button)
    {
        if (GameObject.Find(button) == null)
            Click("Menu", 12);
        string before = Social.OpenScreen;
        Click(button, 3);
        // Three frames into the tap sound, the open screen must not have changed yet; the six
        // frames after let the screen open.
        Assert.Equal(before, Social.OpenScreen);
        Engine.Frame(6);
    }

    private static bool Achieved => GameCenter.Levels[0].Achievements[0].Completed;

    [Fact]
    public void StartSignsInByItselfOnlyWhenRemembered()
    {
        // Clears the stored preference, stores one when stored is 0 or more, then starts a run
        // with the given inspector choice.
        bool SignedIn(RememberStatus inspector, int stored)
        {
            PlayerPrefs.DeleteKey(Key);
            if (stored >= 0)
                PlayerPrefs.SetInt(Key, stored);
            Run(false, ("rememberAuthentication", inspector));
            return Social.localUser.authenticated;
        }

        // A stored value overrides the inspector: 0 signs in even under Forget, and 1 stays signed
        // out even under Remember. With nothing stored, the inspector decides.
        Assert.True(SignedIn(RememberStatus.Remember, -1));
        Assert.False(SignedIn(RememberStatus.Forget, -1));
        Assert.True(SignedIn(RememberStatus.Forget, 0));
        Assert.False(SignedIn(RememberStatus.Remember, 1));
    }

    [Fact]
    public void SignInFailureWarnsAndForgetsSuccessRemembersAndReports()
    {
        var center = Run(offline: true);
        // The offline start-up sign-in failed, so 1 is stored, which later runs read as "do not
        // sign in".
        Assert.Equal(1, PlayerPrefs.GetInt(Key));
        // Closes the warning dialog that the failed sign-in opened.
        Click("Positive");
        Play(3);
        End();

        Open("Leaderboard");
        // Clicks are enabled again after both the failed and the successful attempt.
        Assert.True(Ui.EligibleForClick);
        Assert.Equal("There was a problem connecting to the network.", TextOf("Dialog Body"));

        // With reporting off, the successful sign-in below sends nothing. Progress and Scores stay
        // empty while 0 is stored.
        Engine.Set(center, ("reportProgress", false), ("reportBestScore", false));
        Social.Offline = false;
        Open("Leaderboard");
        Assert.True(Ui.EligibleForClick);
        Assert.Equal(0, PlayerPrefs.GetInt(Key));
        Assert.Empty(Social.Progress);
        Assert.Empty(Social.Scores);

        // The stored 0 signs the next run in by itself, and that run reports the offline round's
        // score of 3 and the achievement.
        Run();
        Assert.Equal(100, Social.Progress[A1]);
        Assert.Equal(3, Social.Scores["leaderboard_level_1"]);
        Assert.True(Achieved);
    }

    [Fact]
    public void MilestoneIsReportedOnceInPlayOrAtLevelEnd()
    {
        var center = Run();
        Play(3);
        // Three points complete the first achievement during play, so its progress of 100 is
        // reported at once.
        Assert.Equal(100, Social.Progress[A1]);
        Assert.True(Achieved);
        Social.Progress.Clear();
        End();
        Assert.Equal(3, Social.Scores["leaderboard_level_1"]);
        Play(3);
        End();
        // A second round played with the achievement already complete reports no progress.
        Assert.Empty(Social.Progress);

        // Marks the achievement incomplete again and moves unlocking to the level end, so four
        // points report nothing until End.
        GameCenter.Levels[0].Achievements[0].Complete(false);
        Engine.Set(center, ("achievementUnlockPeriod", AchievementUnlockPeriod.AfterCompleteTheLevel));
        Play(4);
        Assert.Empty(Social.Progress);
        End();
        Assert.Equal(100, Social.Progress[A1]);
        Assert.True(Achieved);
        Assert.Equal(4, Social.Scores["leaderboard_level_1"]);
    }

    [Fact]
    public void AchievementsAreSavedOnQuitAndLoadedAtStart()
    {
        Run();
        Play(3);
        End();
        Engine.Quit();
        Run();
        // Engine.Quit saves the completed achievement and the next run loads it; because it is
        // already complete, nothing is reported at start.
        Assert.True(Achieved);
        Assert.Empty(Social.Progress);
    }

    [Fact]
    public void ButtonsSignInWhenNeededThenOpenTheirScreen()
    {
        foreach (var (first, next) in new[] { ("Leaderboard", "Achievements"), ("Achievements", "Leaderboard") })
        {
            // A stored 1 keeps the run signed out, so the first tap has to sign in before it opens
            // its screen.
            PlayerPrefs.SetInt(Key, 1);
            Run();
            Open(first);
            Assert.True(Social.localUser.authenticated);
            Assert.Equal(first, Social.OpenScreen);
            Open(next);
            // Once signed in, the second button opens its screen directly.
            Assert.Equal(next, Social.OpenScreen);
            Assert.True(Ui.EligibleForClick);
        }
    }

    [Fact]
    public void CaptureCapabilitiesResponseReadsAndFreesItsNativeObject()
    {
        // A zero pointer produces no wrapper at all.
        Assert.Null(GetCaptureCapabilitiesResponse.FromPointer(IntPtr.Zero));
        IntPtr p = VideoManager.CreateCaptureCapabilitiesResponse(Status.ValidButStale, true, false);
        var response = GetCaptureCapabilitiesResponse.FromPointer(p);
        Assert.Equal(Status.ValidButStale, response.GetStatus());
        // ValidButStale counts as a successful request.
        Assert.True(response.RequestSucceeded());
        using (var data = response.GetData())
            Assert.True(data.IsCameraSupported && !data.IsMicSupported);
        response.Dispose();
        // A second Dispose is allowed, and after it the native object is no longer alive.
        response.Dispose();
        Assert.False(VideoManager.IsAlive(p));

        // Status 0 and Timeout both count as failures, and a failed response has no data.
        foreach (var status in new[] { (Status)0, Status.Timeout })
        {
            using var failed = GetCaptureCapabilitiesResponse.FromPointer(VideoManager.CreateCaptureCapabilitiesResponse(status, true, true));
            Assert.False(failed.RequestSucceeded());
            Assert.Null(failed.GetData());
        }
    }
}
