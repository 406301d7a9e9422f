/*
 * Drives the UI layer: default and counter modal dialogs, the scene fader, the gems store screen,
 * translated labels, the share sheet and the menus of sub-buttons. Tests open dialogs through
 * Modal.ShowModal or by clicking, then read them back by object name. Shown and Find see only
 * active objects, so a closed dialog counts as absent. Frame counts stand in for time, at about 60
 * frames a second as the counter timings assume.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NativeShare;
using Pelravel.Inventory;
using Pelravel.Modals;
using Pelravel.Ui;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests : EngineTest
{
    private static bool Shown(string name) => GameObject.Find(name) != null;

    private static string Icon() => Find("Dialog Icon").GetComponent<Image>().sprite.name;

    private static void Show(string title, string body, DefaultModalIconType icon, ButtonOptions buttons) =>
        Modal.ShowModal(ModalType.DefaultModal, new DefaultModalOptions { modalTitle = title, bodyText = body, icon = icon, buttonOptions = buttons });

    [Fact]
    public void DefaultDialogShowsWhatIsSetAndAClickRunsItsActionAndCloses()
    {
        StartGame();
        int yes = 0, no = 0;
        Show("Sure?", "Really", DefaultModalIconType.Warning, new ButtonOptions
        {
            positiveButtonText = "Yes", negativeButtonText = "No", positiveButtonAction = () => yes++, negativeButtonAction = () => no++
        });

        Assert.Equal("Sure?", TextOf("Dialog Title"));
        Assert.Equal("Really", TextOf("Dialog Body"));
        Assert.Equal("Warning Icon", Icon());
        Assert.Equal("Yes", TextOf("Positive Text"));
        Assert.Equal("No", TextOf("Negative Text"));
        Assert.False(Shown("Neutral"));
        // Clicking runs only the positive action and closes the dialog.
        Click("Positive");
        Assert.Equal((1, 0), (yes, no));
        Assert.False(Shown("Dialogs"));

        // No body, no icon, one button: the others and the old actions are gone.
        Show("Hi", "", DefaultModalIconType.None, new ButtonOptions { positiveButtonText = "OK" });
        Assert.False(Shown("Dialog Body") || Shown("Dialog Icon") || Shown("Negative") || Shown("Neutral"));
        Click("Positive");
        Assert.Equal((1, 0), (yes, no));
        Assert.False(Shown("Dialog"));
    }

    [Fact]
    public void CounterCountsDownInEachStyleAndCompletesOnce()
    {
        StartGame();
        // Pairs each style with its set duration and a reader for the seconds left. Fill is read
        // as its fill amount times 3, rounded up.
        var styles = new (CounterModalType, int, Func<float>)[]
        {
            (CounterModalType.Number, 2, () => float.Parse(TextOf("Counter Number"))),
            (CounterModalType.Fill, 0, () => MathF.Ceiling(Find("Fill View").GetComponent<Image>().fillAmount * 3f)),
            (CounterModalType.Cinema, 4, () => float.Parse(TextOf("Counter Text"))),
        };
        foreach (var (type, set, left) in styles)
        {
            // A duration of 0 is expected to count 3 seconds.
            int done = 0, secs = set == 0 ? 3 : set;
            Modal.ShowModal(ModalType.CounterModal, new CounterModalOptions
            {
                modalTitle = "Wait " + type, counterModalType = type, counterDuration = set, counterCompleteAction = () => done++
            });
            Assert.Equal("Wait " + type, TextOf("Counter Title"));
            Assert.False(Shown("Dialog"));
            Assert.Equal(secs, left());
            // Seventy frames pass the first second, so one second is gone.
            Engine.Frame(70);
            Assert.Equal(secs - 1, left());
            // Brings the total to secs × 60 − 5 frames, just short of the end; for Number's 2 s
            // that is 70 + 45 = 115 of 120.
            Engine.Frame(secs * 60 - 75);
            Assert.Equal(0, done);
            Assert.True(Shown("Counter Dialog"));
            // Ten more frames pass the end: the action has run once and the dialog is closed, and
            // thirty further frames do not run it again.
            Engine.Frame(10);
            Assert.Equal(1, done);
            Assert.False(Shown("Counter Dialog"));
            Engine.Frame(30);
            Assert.Equal(1, done);
        }

        // A counter dialog that is on before any Show waits for one.
        new GameObject("Early Counter").AddComponent<CounterModal>();
        Engine.Frame();
    }

    [Fact]
    public void SceneChangeFadesInLoadsTheSceneAndFadesOut()
    {
        StartGame();
        var seen = new List<string>();
        UiEvents.OnFaderFadeInStart = () => seen.Add("in");
        UiEvents.OnFaderFadeInComplete = () => seen.Add("in done");
        UiEvents.OnFaderFadeOutStart = () => seen.Add("out");
        UiEvents.OnFaderFadeOutComplete = () => seen.Add("out done");
        // With no gems, Level 2 brings up the Buy Gems dialog, and accepting it changes the scene.
        Click("Level 2");
        Assert.Equal("Buy Gems", TextOf("Positive Text"));
        Click("Positive", 15);

        // Fifteen frames in, only the fade-in has started: clicks are blocked, the fader is partly
        // opaque and the Level scene is still active.
        Assert.Equal(new[] { "in" }, seen);
        Assert.False(Ui.EligibleForClick);
        float alpha = Find("Fader").GetComponent<Image>().color.a;
        Assert.True(alpha > 0.2f && alpha < 0.8f, "alpha " + alpha);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Engine.Frame(80);

        // Eighty frames later the events have run in order and the Gems scene has replaced Level,
        // with the fader gone and clicks allowed again.
        Assert.Equal(new[] { "in", "in done", "out", "out done" }, seen);
        Assert.Equal("Gems", SceneManager.GetActiveScene().name);
        Assert.True(Shown("GemsUi"));
        Assert.False(Shown("Level") || Shown("Fader"));
        Assert.True(Ui.EligibleForClick);
    }

    [Fact]
    public void GemsScreenShowsTheBalanceAndEachPurchaseResult()
    {
        StartGame();
        Ui.Show(UiName.Gems, UiType.Scene);
        Engine.Frame(80);
        Assert.Equal("Buy Gems", TextOf("Gems Title Bar Text"));
        Assert.Equal("0", TextOf("Gems Balance Text"));
        // The balance text follows the inventory after one frame.
        Inventory.GiveItem(InventoryAssetsId.CURRENCY_GEM, 15);
        Engine.Frame();
        Assert.Equal("15", TextOf("Gems Balance Text"));

        // Level 3 costs 20, more than the 15 held, so the purchase fails and the Oops dialog shows
        // at once.
        Inventory.BuyItem(InventoryAssetsId.LEVEL_3);
        Assert.Equal("Oops!", TextOf("Dialog Title"));
        Assert.Equal("Failed Icon", Icon());
        Assert.Equal("OK", TextOf("Positive Text"));
        Click("Positive");
        Assert.False(Shown("Dialog"));

        // Level 2 at 10 succeeds; after a frame the success dialog shows and the balance reads 5.
        Inventory.BuyItem(InventoryAssetsId.LEVEL_2);
        Engine.Frame();
        Assert.Equal("Congratulations!", TextOf("Dialog Title"));
        Assert.Equal("Successfully purchased!", TextOf("Dialog Body"));
        Assert.Equal("Success Icon", Icon());
        Assert.Equal("5", TextOf("Gems Balance Text"));
    }

    [Fact]
    public void LabelsAreTranslatedAndArabicIsShapedRightToLeft()
    {
        StartGame();
        // "اختر المستوى": joined forms, last letter first.
        Assert.Equal("\uFEEF\uFEEE\uFE98\uFEB4\uFEE4\uFEDF\uFE8D \uFEAE\uFE98\uFEA7\uFE8D", TextOf("Arabic Label"));
        // Inside the level, the score and hint labels come out in English.
        Click("Level 1", 80);
        Assert.Equal("Score", TextOf("Score Label"));
        Assert.Equal("Tap to steer left", TextOf("Hint Label"));
    }

    [Fact]
    public void ShareBlocksClicksUntilTheSheetReportsBack()
    {
        StartGame();
        Engine.Frame(10);
        Click("Menu", 10);
        // The menu opens first because Share is one of its sub-buttons.
        Click("Share", 10);
        Assert.True(ShareSheet.IsOpen);
        Assert.Equal("Share", ShareSheet.Title);
        Assert.Equal("Download this amazing game!", ShareSheet.Text);

        // While the sheet is open, the click on Level 2 is ignored; once it closes, the same click
        // brings up its dialog.
        Click("Level 2");
        Assert.False(Shown("Dialog"));
        ShareSheet.Close();
        Click("Level 2");
        Assert.True(Shown("Dialog"));
    }

    [Fact]
    public void SubButtonMenusOpenOneAtATimeAndCloseAll()
    {
        StartGame();
        var other = new GameObject("Other", typeof(RectTransform));
        // Built inactive so its sub-button list is set before the component starts.
        other.SetActive(false);
        var sub = new GameObject("Other Sub", typeof(RectTransform));
        sub.transform.SetParent(other.transform, false);
        var rect = (RectTransform)sub.transform;
        rect.anchoredPosition = new Vector2(0f, 150f);
        Engine.Set(other.AddComponent<UiSubButtonParent>(), ("subButtonRect", new[] { rect }));
        other.SetActive(true);
        Engine.Frame(12);
        // After start-up every sub-button is hidden.
        Assert.False(Shown("Share") || Shown("Other Sub"));

        Click("Menu", 12);
        Assert.True(Shown("Leaderboard") && Shown("Achievements") && Shown("Share"));
        // Share opens at a y of 450.
        Assert.Equal(new Vector2(0f, 450f), ((RectTransform)Find("Share").transform).anchoredPosition);
        // Opening Other closes the menu's sub-buttons and shows its own sub-button at the y of 150
        // it was given.
        Click("Other", 12);
        Assert.True(Shown("Other Sub"));
        Assert.False(Shown("Leaderboard") || Shown("Share"));
        Assert.Equal(new Vector2(0f, 150f), rect.anchoredPosition);
        Click("Other", 12);
        Assert.False(Shown("Other Sub"));

        // Run twice so that closing all also works on a menu opened after an earlier close.
        for (int i = 0; i < 2; i++)
        {
            Click("Menu", 12);
            Assert.True(Shown("Share"));
            UiSubButtonParent.CloseAllParentsSubButton();
            Engine.Frame(12);
            Assert.False(Shown("Share") || Shown("Other Sub"));
        }

        // Reloading the menu's scene drops the old menu from the shared list.
        var parents = (List<UiSubButtonParent>)typeof(UiSubButtonParent).GetField("subButtons", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        SceneManager.LoadScene("Level");
        Engine.Frame();
        // Other, a plain scene object, goes with the load too, so one parent is left in the static
        // list.
        Assert.Single(parents);
    }
}
