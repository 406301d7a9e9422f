/*
 * Reads commands from standard input, one per line, and drives the engine with them. Before the
 * loop it sets a save directory if none is given, honours --offline, builds the scenes through
 * Scenes.Start and runs 15 frames. The loop then runs until input ends or a line reads "quit".
 * Commands step frames, print state, or close the share sheet or the service screen. Every other
 * command goes to Act, which follows each action it takes with one frame. Print dumps the active
 * texts, the open dialog, physics bodies, the fader, the share sheet, the banner, sign-in and the
 * saved data.
 */
using System;
using System.IO;
using System.Linq;
using NativeShare;
using Pelravel.Data;
using Pelravel.Inventory;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: builds the scenes, then runs frames and input from one command a line on stdin.
public static class Program
{
    public static void Main(string[] args)
    {
        // The save folder under the working directory is used only when the variable is unset or
        // empty; a value already set is kept.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")))
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "save"));
        if (args.Contains("--offline"))
            Social.Offline = true;
        Scenes.Start();
        Engine.Frame(15);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // The line splits into at most two parts, so the argument keeps its spaces: "click
            // Level 1" gives cmd "click" and rest "Level 1".
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            // A blank line leaves cmd null, which matches no branch below and is skipped without a
            // message.
            string cmd = words.FirstOrDefault(), rest = words.Length > 1 ? words[1] : "";
            // A missing or non-numeric count for frames runs one frame. For "back", an open share
            // sheet is closed first, and only when none is open is the service screen cleared.
            if (cmd == "frames")
                Engine.Frame(int.TryParse(rest, out int n) ? n : 1);
            else if (cmd == "print")
                Print();
            else if (cmd == "back" && ShareSheet.IsOpen)
                ShareSheet.Close();
            else if (cmd == "back")
                Social.OpenScreen = null;
            else if (cmd != null && !Act(cmd, rest))
                Console.WriteLine("unknown command or object: " + line);
        }
        Engine.Quit();
    }

    // click/hold/release/contact, then one frame.
    private static bool Act(string cmd, string rest)
    {
        // A name that finds no active object, or a contact with no valid pair, falls to the last
        // branch and returns false, so the caller reports the line.
        if (cmd == "click" && GameObject.Find(rest) is GameObject target)
            Engine.Click(target);
        else if (cmd == "hold" || cmd == "release")
            Engine.Hold(cmd == "hold");
        else if (cmd == "contact" && Pair(rest) is (GameObject a, GameObject b))
            Engine.Contact(a, b);
        else
            return false;
        Engine.Frame();
        return true;
    }

    // "A B" where names may hold spaces: the first split naming two active objects.
    private static (GameObject, GameObject)? Pair(string s)
    {
        // Each space is tried in turn as the split point, left to right. For "Ball Paddle Top" it
        // tries "Ball" with "Paddle Top" first and returns the first split where both halves are
        // found. A string with no space gives null.
        for (int i = s.IndexOf(' '); i > 0; i = s.IndexOf(' ', i + 1))
        {
            if (GameObject.Find(s[..i]) is GameObject a && GameObject.Find(s[(i + 1)..]) is GameObject b)
                return (a, b);
        }
        return null;
    }

    private static string Label(string name) => GameObject.Find(name)?.GetComponent<Text>().text;

    private static void Print()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        var dialogs = GameObject.Find("Dialogs")?.GetComponentsInChildren<Text>() ?? new Text[0];
        // Texts under Dialogs are left out here and shown on the dialog line instead. Where(t =>
        // t) uses Unity's bool conversion to drop objects without a Text.
        foreach (var t in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t).Except(dialogs))
            Console.WriteLine($"  {t.name}: {t.text}");
        if (GameObject.Find("Dialog") != null)
        {
            // Only the buttons whose object is active are listed, each with the text of its
            // "<name> Text" child.
            var buttons = new[] { "Positive", "Negative", "Neutral" }.Where(b => GameObject.Find(b) != null).Select(b => $"[{b}: {Label(b + " Text")}]");
            Console.WriteLine($"dialog: {Label("Dialog Title")} | {Label("Dialog Body")} {string.Join(" ", buttons)}");
        }
        foreach (var body in Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Rigidbody2D>()))
            Console.WriteLine($"  {body.name} at x {body.transform.position.x:F2}");
        var fader = GameObject.Find("Fader");
        Console.WriteLine(fader ? $"fader: shown, alpha {fader.GetComponent<Image>().color.a:F2}" : "fader: hidden");
        if (ShareSheet.IsOpen)
            Console.WriteLine($"share sheet: {ShareSheet.Title} | {ShareSheet.Text}");
        if (Social.OpenScreen != null)
            Console.WriteLine("service screen: " + Social.OpenScreen);
        Console.WriteLine($"banner: {(Scenes.AdMob.BannerShown ? "shown" : "hidden")}, signed in: {Social.localUser.authenticated}");
        var levels = Data.Level.AllLevels.Select(l => $"level {l.LevelNo + 1} best {l.Score.Best} played {l.GamePlayed}");
        Console.WriteLine($"data: gems {Inventory.GetItemBalance(Inventory.StoreAssets.CurrencyId)}; {string.Join("; ", levels)}");
    }
}
