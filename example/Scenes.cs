/*
 * Builds every scene object in code. Start first builds the objects kept across scenes, then
 * registers a builder for the Level, Gems and GamePlay scenes under each UiName string, then loads
 * Level. Each builder makes an inactive root, fills in children and components through the Go,
 * Label, Add and New helpers, and activates the root last. The kept root carries data, inventory,
 * ads, sound, the modal dialogs, the fader and the game-center boards. The scene builders add the
 * level picker and its sub-button menu, the gem screen, and the paddles, ball, gem, HUD and
 * game-over panel. AdMob is exposed so the host can read the banner state.
 */
using System;
using System.Linq;
using Pelravel.Ads;
using Pelravel.BonusOffer;
using Pelravel.GameCenter;
using Pelravel.Inventory;
using Pelravel.Locale;
using Pelravel.Modals;
using Pelravel.Sounds;
using Pelravel.TitleBar;
using Pelravel.Ui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ids = Pelravel.Inventory.InventoryAssetsId;
using ModalButton = Pelravel.Modals.Button;
using UiButton = UnityEngine.UI.Button;

// The scenes, built in code as Unity's editor would have saved them, with blank placeholder art.
public static class Scenes
{
    // The banner network, so the host can tell whether a banner is up.
    public static AdMobAd AdMob { get; private set; }

    public static void Start()
    {
        // A fresh start, as a new process would have it (tests restart in one process).
        Ui.EligibleForClick = true;
        // The kept objects are built before the Level scene is loaded, so they exist when that
        // scene's objects are made.
        BuildKept();
        // Each builder is registered under UiName's string form, the same string LoadScene uses
        // below for Level.
        Engine.RegisterScene(UiName.Level.ToString(), BuildLevel);
        Engine.RegisterScene(UiName.Gems.ToString(), BuildGems);
        Engine.RegisterScene(UiName.GamePlay.ToString(), BuildGamePlay);
        SceneManager.LoadScene(UiName.Level.ToString());
    }

    // The objects kept across scenes: children of one root that DontDestroy keeps.
    private static void BuildKept()
    {
        var root = Root("Kept");
        Add<DontDestroy>(root);
        Add<FPSHandler>(root, ("fps", 60));
        // Passing false gives a plain Transform instead of a RectTransform, for objects that are
        // not UI.
        var cam = Go(root, "Main Camera", false);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 0f, -10f);
        Add<Camera>(cam);
        // A levelCount of 3 matches the three level store items, the three rows in BuildLevel and
        // the three game-center boards; Data.Fit then sizes the saved records to it.
        Add<Pelravel.Data.Data>(Go(root, "Data", false), ("levelCount", 3));

        // Level prices are 0, 10 and 20. Inventory.HasBought counts a price of 0 as owned, so
        // level 1 starts unlocked, and BuyItem takes (int)price gems for the others.
        var levels = new[] { New<AssetsItem>(Store(Ids.LEVEL_1, 0)), New<AssetsItem>(Store(Ids.LEVEL_2, 10)), New<AssetsItem>(Store(Ids.LEVEL_3, 20)) };
        var balls = new[] { BallItem(Ids.BALL_1, 0), BallItem(Ids.BALL_2, 30) };
        var packs = new[] { New<CurrencyAssetsItem>(Store(Ids.GEMS_250, 0.99f)), New<CurrencyAssetsItem>(Store(Ids.GEMS_550, 1.99f)) };
        Add<Inventory>(Go(root, "Inventory", false), ("storeAssets", New<AssetsStore>(("buildId", Ids.BUILD_ID),
            ("currencyId", Ids.CURRENCY_GEM), ("removeAd", New<AssetsItem>(Store(Ids.REMOVE_AD, 1.99f))),
            ("levels", levels), ("balls", balls), ("currencyPacks", packs))));

        var ads = Go(root, "Ads", false);
        // The same instance is kept in the AdMob property and handed to AdsNetwork, so the host
        // reads the network that actually shows banners.
        AdMob = new AdMobAd();
        // Interstitial and video ads try AdMob and then AppLovin, while banners use AdMob only.
        // AdsPrecedency.GetAllPriorityType returns these arrays.
        var first = new[] { AdsNetworkName.AdMob, AdsNetworkName.Applovin };
        Add<AdsPrecedency>(ads, ("precedency", New<AdPrecedency>(("bannerAds", new[] { AdsNetworkName.AdMob }),
            ("interstitialAds", first), ("videoAds", first))));
        Add<Ads>(ads, ("adsNetwork", New<AdsNetwork>(("adMob", AdMob), ("appLovin", new AppLovinAd()))));
        Add<AdsData>(ads);

        var sound = Go(root, "Sound", false);
        // There is one placeholder clip per SoundType value: 4410 mono samples at 44100 Hz, so
        // each clip lasts 0.1 seconds.
        var clips = Enum.GetValues<SoundType>().Select(t => New<SoundClip>(("type", t),
            ("clip", AudioClip.Create(t.ToString(), 4410, 1, 44100, false)))).ToList();
        // The AudioSource is added first so it can be handed to Sound as a field.
        Add<Sound>(sound, ("audioSource", Add<AudioSource>(sound)), ("clips", clips));

        BuildModal(Go(root, "Modal"));

        var ui = Go(root, "Ui");
        var fader = Go(ui, "Fader");
        // The fader starts inactive, so Print reports it hidden until something activates it.
        fader.SetActive(false);
        Add<Ui>(ui, ("fader", Add<FaderUi>(fader, ("fadeImage", Add<Image>(fader)), ("fadeColor", Color.black),
            ("uiName", UiName.Fader), ("uiType", UiType.Panel))));

        // One board is built per level, n from 1 to 3, each with a leaderboard and one achievement
        // at milestone 3. Achievement.Exists matches only a score of exactly 3.
        var boards = Enumerable.Range(1, 3).Select(n => New<Level>(
            ("achievements", new[] { New<Achievement>(("id", PlatformId("achievement_level_" + n)), ("milestone", 3)) }),
            ("leaderboard", New<Leaderboard>(("id", PlatformId("leaderboard_level_" + n)))))).ToArray();
        Add<GameCenter>(Go(root, "GameCenter", false), ("levels", boards), ("reportProgress", true), ("reportBestScore", true));
        root.SetActive(true);
    }

    // The dialog host: a default dialog (title, body, icon, three buttons) and a counter dialog.
    private static void BuildModal(GameObject host)
    {
        var dialogs = Go(host, "Dialogs");
        // The whole dialog tree starts inactive, so GameObject.Find sees none of it until it is
        // shown.
        dialogs.SetActive(false);
        var box = Go(dialogs, "Dialog Box");
        var dialog = Go(box, "Dialog");
        var area = Go(dialog, "Dialog Buttons");
        // Each button is a UI Button under the button area with a child label "<name> Text", which
        // Print reads back.
        ModalButton Btn(string name)
        {
            var b = Go(area, name);
            Add<UiButton>(b);
            return New<ModalButton>(("buttonText", Label(b, name + " Text", name)));
        }
        var icons = new[] { DefaultModalIconType.Success, DefaultModalIconType.Failed, DefaultModalIconType.Warning }
            .Select(t => New<DefaultModalIcon>(("iconType", t), ("sprite", Sprite.Create(t + " Icon")))).ToArray();
        var defaultModal = New<DefaultModal>(("modal", dialog), ("modalTitle", Label(dialog, "Dialog Title", "")),
            ("bodyText", Label(dialog, "Dialog Body", "")), ("iconImage", Add<Image>(Go(dialog, "Dialog Icon"))), ("icons", icons));
        var buttons = New<Buttons>(("buttonArea", area), ("positiveButton", Btn("Positive")),
            ("negativeButton", Btn("Negative")), ("neutralButton", Btn("Neutral")));

        // CounterModal sits on its own view: it wakes when the dialogs first open and is hidden at once.
        var counter = Go(box, "Counter Dialog");
        GameObject number = Go(counter, "Number View"), fill = Go(counter, "Fill View"), cinema = Go(counter, "Cinema View");
        var counterModal = Add<CounterModal>(counter, ("counterModal", counter), ("modalTitle", Label(counter, "Counter Title", "")),
            ("bodyText", Label(counter, "Counter Body", "")), ("counterText", Label(cinema, "Counter Text", "")),
            ("numberModal", New<NumberCounterModal>(("view", number), ("numberText", Label(number, "Counter Number", "")))),
            ("fillModal", New<FillCounterModal>(("view", fill), ("fillImage", Add<Image>(fill)))),
            ("cinemaModal", New<CinemaCounterModal>(("view", cinema))));
        // modalBox takes the box's RectTransform; the cast in Rect holds because Go makes UI
        // children with one.
        Add<Modal>(host, ("modal", dialogs), ("modalBox", Rect(box)), ("defaultModal", defaultModal),
            ("buttons", buttons), ("counterModal", counterModal));
    }

    private static void BuildLevel()
    {
        var root = Root("Level");
        var bar = Bar(root, "Title Bar");
        var balance = Balance(root, "Gem Balance");
        var list = Go(root, "Levels");
        // Rows are named "Level 1" to "Level 3", and every child name carries the row name, so
        // each name is unique for GameObject.Find.
        for (int i = 1; i <= 3; i++)
        {
            var item = Go(list, "Level " + i);
            Label(item, "Level " + i + " Name", "Level " + i);
            var price = Go(item, "Level " + i + " Price");
            Add<Item>(item, ("itemBg", Add<Image>(item)), ("selectBg", Go(item, "Level " + i + " Selected")),
                ("deselectBg", Go(item, "Level " + i + " Deselected")), ("lockIconParent", Go(item, "Level " + i + " Lock")),
                ("priceParent", price), ("priceText", Label(price, "Level " + i + " Price Text", "")));
        }
        // itemParent is the Levels list that holds the three rows built above.
        Add<LevelUi>(root, ("titleBar", bar), ("balanceDisplayer", balance), ("itemParent", list), ("lastItemString", "last_level"));
        // The Arabic label is handed to a RightToLeftTextFixer on its own object.
        var rtl = Label(root, "Arabic Label", "اختر المستوى");
        Add<RightToLeftTextFixer>(rtl.gameObject, ("text", rtl));

        // The sub-button menu: a tap unfolds the leaderboard, achievements and share buttons.
        var menu = Go(root, "Menu");
        // The sub-buttons sit at y 150, 300 and 450 in the menu, 150 apart, and each shows its own
        // name as its text.
        RectTransform Sub(string name, float y)
        {
            var r = Rect(Go(menu, name));
            r.anchoredPosition = new Vector2(0f, y);
            Add<Text>(r.gameObject).text = name;
            return r;
        }
        var subs = new[] { Sub("Leaderboard", 150f), Sub("Achievements", 300f), Sub("Share", 450f) };
        Add<GameCenterButton>(subs[0].gameObject, ("buttonType", GameCenterButtonType.Leaderboard));
        Add<GameCenterButton>(subs[1].gameObject, ("buttonType", GameCenterButtonType.Achievement));
        Add<UiShareButton>(subs[2].gameObject);
        // The parent receives the three rects in order: leaderboard, achievements, share.
        Add<UiSubButtonParent>(menu, ("subButtonRect", subs));
        root.SetActive(true);
    }

    private static void BuildGems()
    {
        var root = Root("GemsUi");
        Add<GemsUi>(root, ("uiName", UiName.Gems), ("uiType", UiType.Scene), ("titleBar", Bar(root, "Gems Title Bar")),
            ("balanceDisplayer", Balance(root, "Gems Balance")));
        // Back returns to the Level scene through Ui.Show.
        Button(root, "Back", () => Ui.Show(UiName.Level, UiType.Scene));
        root.SetActive(true);
    }

    private static void BuildGamePlay()
    {
        var root = Root("GamePlay");
        // Paddles and the other physics objects are plain objects, not UI.
        var pads = Go(root, "Paddles", false);
        // Only bodies with moves set get a Rigidbody2D; every body gets a box collider of the
        // given size and a sprite named after it.
        GameObject Body(GameObject parent, string name, string tag, float x, float y, Vector2 size, bool moves)
        {
            var g = Go(parent, name, false);
            g.tag = tag;
            g.transform.position = new Vector3(x, y, 0f);
            if (moves)
                Add<Rigidbody2D>(g);
            Add<BoxCollider2D>(g).size = size;
            Add<SpriteRenderer>(g).sprite = Sprite.Create(name);
            return g;
        }
        // Paddles are 1.5 by 0.3 at y ±3.5. Spikes are 5.6 wide at y ±4.6, beyond the paddles. The
        // ball and the gem are 0.3 square.
        Vector2 paddle = new Vector2(1.5f, 0.3f), spike = new Vector2(5.6f, 0.3f), small = new Vector2(0.3f, 0.3f);
        // The Paddle and Spike tags are what Ball compares on contact: a paddle scores a point and
        // a spike ends the round.
        var paddles = Add<Paddles>(pads, ("bottomPaddle", Body(pads, "Paddle Bottom", "Paddle", 0f, -3.5f, paddle, true)),
            ("topPaddle", Body(pads, "Paddle Top", "Paddle", 0f, 3.5f, paddle, true)),
            ("bottomSpike", Body(pads, "Spike Bottom", "Spike", 0f, -4.6f, spike, false)),
            ("topSpike", Body(pads, "Spike Top", "Spike", 0f, 4.6f, spike, false)));
        Add<Ball>(Body(root, "Ball", "Untagged", 0f, 0f, small, true));
        var gem = Body(root, "Gem", "Untagged", 1f, 1.5f, small, false);
        // As a trigger, the gem lets the ball pass through and gets OnTriggerEnter2D instead of a
        // collision.
        gem.GetComponent<BoxCollider2D>().isTrigger = true;
        Add<Gems>(gem);

        var hud = Go(root, "Hud");
        // Labels with translate set get a Translator, and their starting text is a LocaleStrings
        // constant.
        Label(hud, "Score Label", LocaleStrings.SCORE, true);
        Label(hud, "Hint Label", LocaleStrings.TAP_LEFT, true);
        var gems = Go(hud, "Hud Gems");
        Add<HudUi>(hud, ("uiName", UiName.Hud), ("uiType", UiType.Panel), ("scoreText", Label(hud, "Score", "0")),
            ("gemBalanceDisplayer", Rect(gems)), ("gemBalanceText", Label(gems, "Hud Gem Count", "0")));

        var over = Go(root, "GameOver");
        // The game-over panel starts inactive until Game.End calls GameOverUi.Show.
        over.SetActive(false);
        var free = Go(over, "FreeCoin");
        Label(free, "FreeCoin Label", "+10 gems");
        var video = Go(over, "CoinVideo");
        Label(video, "CoinVideo Label", "+10 gems (video)");
        Button(over, "Home", () => Ui.Show(UiName.Level, UiType.Scene));
        var gameOver = Add<GameOverUi>(over, ("uiName", UiName.GameOver), ("uiType", UiType.Panel),
            ("freeCoin", Add<FreeCoin>(free, ("bonusAmount", 10), ("gameoverThreshold", 1), ("time", 4f))),
            ("coinVideo", Add<CoinVideo>(video, ("bonusAmount", 10), ("gameoverThreshold", 1))));
        // Game sits on its own plain object; its Start resets the score and sets the paddles
        // moving.
        Add<Game>(Go(root, "Game", false), ("paddles", paddles), ("gameOverUi", gameOver));
        root.SetActive(true);
    }

    private static TitleBar Bar(GameObject parent, string name)
    {
        var bar = Go(parent, name);
        // Each title bar gets a "<name> Text" label that starts empty.
        return Add<TitleBar>(bar, ("titleText", Label(bar, name + " Text", "")));
    }

    private static BalanceDisplayer Balance(GameObject parent, string name)
    {
        var g = Go(parent, name);
        Label(g, name + " Label", LocaleStrings.GEMS, true);
        return Add<BalanceDisplayer>(g, ("balanceText", Label(g, name + " Text", "0")));
    }

    /// <summary>
    /// These are the itemId and itemPrice pairs that every store item takes.
    /// </summary>
    private static (string, object)[] Store(string id, float price) => new (string, object)[] { ("itemId", id), ("itemPrice", price) };

    /// <summary>
    /// A ball item is a store item plus an itemBg sprite named after its id.
    /// </summary>
    private static CharacterAssetsItem BallItem(string id, float price) => New<CharacterAssetsItem>(Store(id, price).Append(("itemBg", Sprite.Create(id))).ToArray());

    /// <summary>
    /// The same id string is used on Android and on iOS.
    /// </summary>
    private static Id PlatformId(string id) => New<Id>(("android", id), ("ios", id));

    /// <summary>
    /// The new object and its name–value pairs go to Engine.Set, and its result is returned.
    /// </summary>
    private static T New<T>(params (string, object)[] fields) where T : new() => Engine.Set(new T(), fields);

    /// <summary>
    /// The component is added to g first, then its fields go through Engine.Set like New.
    /// </summary>
    private static T Add<T>(GameObject g, params (string, object)[] fields) where T : Component => Engine.Set(g.AddComponent<T>(), fields);

    private static RectTransform Rect(GameObject g) => (RectTransform)g.transform;

    // Roots are built inactive and activated last, so every field is set before Awake.
    private static GameObject Root(string name)
    {
        var g = new GameObject(name, typeof(RectTransform));
        g.SetActive(false);
        return g;
    }

    private static GameObject Go(GameObject parent, string name, bool ui = true)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // With worldPositionStays false, the child keeps its local values, so positions set
        // afterwards are not adjusted to hold an old world position.
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    private static Text Label(GameObject parent, string name, string text, bool translate = false)
    {
        var label = Add<Text>(Go(parent, name));
        label.text = text;
        // A Translator is added on the label's own object only when translate is set.
        if (translate)
            Add<Translator>(label.gameObject);
        return label;
    }

    // A UI button wired as in the inspector.
    private static void Button(GameObject parent, string name, UnityAction click) => Add<UiButton>(Go(parent, name)).onClick.AddListener(click);
}
