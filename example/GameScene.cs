/*
 * Builds the whole playable scene in code before Engine.Load runs. Build first empties the
 * engine's object list. It then creates each screen with Add, attaches the game's scripts and
 * points their public fields at the other screens, and fills private serialized fields by
 * reflection. Last, it puts one Button object under each screen for every method the console may
 * press. The button names are exactly what Commands matches against a console line. Build must
 * come before Engine.Load, because until then SetActive and Print neither wake scripts nor write
 * output.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

// The scene that the editor would hold, built in code: the screens, their scripts with their fields
// filled, their buttons, and the in-game screen's prefab. At start only the home screen and the
// AdManager are shown.
public static class GameScene
{
    public static void Build()
    {
        // Reset clears Engine.objects and the loaded flag, so every object made below is
        // registered fresh and nothing prints or wakes while the scene is assembled.
        Engine.Reset();
        GameObject home = Add("HomeScreen", null, true);
        // Screens made children of home are active in the hierarchy only while home is shown too,
        // so their buttons can be pressed only then. The deck, loading, team and in-game screens
        // are roots and stay reachable after home is hidden.
        GameObject options = Add("OptionScreen", home, false);
        GameObject about = Add("AboutScreen", home, false);
        GameObject tutorial = Add("TutorialScreen", home, false);
        GameObject logIn = Add("LogInScreen", home, false);
        GameObject logInDialog = Add("LogInDialog", logIn, false);
        GameObject changeAccount = Add("ChangeAccountScreen", home, false);
        GameObject decks = Add("DeckScreen", null, false);
        GameObject camWall = Add("CamWall", null, false);
        GameObject loading = Add("LoadingScreen", null, false);
        GameObject teams = Add("TeamScreen", null, false);
        GameObject inGame = Add("InGameScreen", null, false);
        // AdManager is a shown root, so Engine.Load runs its Awake, OnEnable and Start with the
        // home screen's.
        Add("AdManager", null, true).AddComponent<AdManager>();

        HomeScreen homeScreen = home.AddComponent<HomeScreen>();
        homeScreen.OptionScreen = options;
        homeScreen.DeckScreen = decks;
        homeScreen.AboutScreen = about;
        homeScreen.TutorialScreen = tutorial;
        homeScreen.LogInScreen = logIn;
        homeScreen.ChangeAccountScren = changeAccount;
        homeScreen.LogInDialog = logInDialog;
        // Each of these methods gets a button named after itself under home, e.g. the console line
        // "OptionsOpen" presses the one that calls homeScreen.OptionsOpen().
        foreach (string method in new[] { "StartGameButton", "OptionsOpen", "OpenAbout", "OpenTutorial", "OpenDeck", "Clear", "ExitGame" })
        {
            AddButton(home, homeScreen, method);
        }
        // This overload gives the button its own name, because it calls GameObject.SetActive
        // rather than a script method; "OpenChangeAccount" calls SetActive(true) on changeAccount.
        AddButton(home, "OpenChangeAccount", changeAccount, "SetActive", true);
        AddButton(tutorial, "CloseTutorial", tutorial, "SetActive", false);
        AddButton(logIn, homeScreen, "LoginFacebook");
        AddButton(logIn, homeScreen, "CancelLogIn");
        AddButton(logIn, "PlayWithoutFacebook", logInDialog, "SetActive", true);
        AddButton(logInDialog, homeScreen, "LogInButton");
        AddButton(changeAccount, homeScreen, "ChangeAccount");

        Settings settings = options.AddComponent<Settings>();
        settings.root = options;
        // The tick images are made in the same order as the values 1, 3, 5 and 5, 7, 10, so the
        // array index lines up with each option's position.
        Serialize(settings, "DurationTicks", new[] { 1, 3, 5 }.Select(d => Tick("RoundTick" + d, options)).ToArray());
        Serialize(settings, "PassesTicks", new[] { 5, 7, 10 }.Select(p => Tick("PassTick" + p, options)).ToArray());
        // Setting the "Switch" trigger queues CloseAnimationEnd. On the next frame the queued
        // event is sent to every script on options, in place of the close clip's event.
        options.AddComponent<Animator>().triggerEvents["Switch"] = new[] { "CloseAnimationEnd" };
        foreach (int duration in new[] { 1, 3, 5 })
        {
            // Buttons "RoundDurationSelector 1", "RoundDurationSelector 3" and
            // "RoundDurationSelector 5" each pass their number as the method's only argument.
            AddButton(options, settings, "RoundDurationSelector", duration);
        }
        foreach (int passes in new[] { 5, 7, 10 })
        {
            AddButton(options, settings, "MaxPassSelector", passes);
        }
        AddButton(options, settings, "CloseOptionsScreen");

        About aboutScreen = about.AddComponent<About>();
        aboutScreen.root = about;
        about.AddComponent<Animator>().triggerEvents["Switch"] = new[] { "CloseAnimationEnd" };
        AddButton(about, aboutScreen, "CloseAboutScreen");

        DeckScreen deckScreen = decks.AddComponent<DeckScreen>();
        deckScreen.HomeScreen = home;
        deckScreen.TeamScreen = teams;
        deckScreen.EnergyViewText = Add("Energy", decks, true).AddComponent<Text>();
        deckScreen.CamWall = camWall;
        deckScreen.LoadingScreen = loading;
        string[] popUps = { "PlayPopUp", "UnusedPopUp", "LockedDeckPopUp", "NotEnoughEnergyPopUp", "EarnFreeEnergyPopUp", "BuyEnergyPopUp" };
        // The order matters: the buttons below reach pop-ups by index, with 0 as PlayPopUp, 2 as
        // LockedDeckPopUp, 3 as NotEnoughEnergyPopUp and 4 as EarnFreeEnergyPopUp.
        deckScreen.PopUps = popUps.Select(name => Add(name, decks, false)).ToArray();
        // Locks for decks 1 to 3 start hidden and those for 4 to 8 start shown; deck 4's lock is
        // DeckLock[3].
        deckScreen.DeckLock = Enumerable.Range(1, 8).Select(deck => Add("DeckLock" + deck, decks, deck >= 4)).ToArray();
        for (int deck = 1; deck <= 8; deck++)
        {
            AddButton(decks, deckScreen, "DeckCkick", deck);
        }
        foreach (string method in new[] { "BackButton", "EarnFreeEnergyButton", "BuyEnergyButton" })
        {
            AddButton(decks, deckScreen, method);
        }
        foreach (GameObject popUp in deckScreen.PopUps)
        {
            // All six pop-ups get a button with the same name, "CanclePopup". The console presses
            // the first one, in creation order, whose pop-up is currently shown.
            AddButton(popUp, deckScreen, "CanclePopup");
        }
        AddButton(deckScreen.PopUps[0], deckScreen, "PlayConfirmButton");
        AddButton(deckScreen.PopUps[2], deckScreen, "UnlockConfirmButton");
        // Pressing "BuyDeckButton" calls Purchase on this IAPButton, which calls
        // deckScreen.BuyDeckConfirmed only when the purchase is paid.
        IAPButton buyDeck = Add("BuyDeck", deckScreen.PopUps[2], true).AddComponent<IAPButton>();
        buyDeck.productId = "deck";
        buyDeck.onPurchaseComplete = deckScreen.BuyDeckConfirmed;
        AddButton(deckScreen.PopUps[2], "BuyDeckButton", buyDeck, "Purchase");
        AddButton(deckScreen.PopUps[3], deckScreen, "EarnConfirmButton");
        AddButton(deckScreen.PopUps[4], deckScreen, "WatchAndEarn");
        AddButton(deckScreen.PopUps[4], deckScreen, "FacebookEarn");

        camWall.AddComponent<OpenCamera>().mat = new Material();

        LoadingAnimationEvent loadingEvents = loading.AddComponent<LoadingAnimationEvent>();
        loadingEvents.TeamScreen = teams;
        loadingEvents.Parent = loading;
        // Each time LoadingScreen is shown, the Animator queues AdTime and then EndLoading. Both
        // are sent in that order to LoadingAnimationEvent on the next frame.
        loading.AddComponent<Animator>().entryEvents = new[] { "AdTime", "EndLoading" };

        TeamScreen teamScreen = teams.AddComponent<TeamScreen>();
        teamScreen.DeckScreen = decks;
        teamScreen.InGameScreen = inGame;
        // These are the fields that "type TeamA ..." and "type TeamB ..." write to, as both names
        // are unique Text objects under the team screen.
        teamScreen.Teams = new[] { Add("TeamA", teams, true).AddComponent<Text>(), Add("TeamB", teams, true).AddComponent<Text>() };
        teamScreen.ConfirmDialog = Add("ConfirmDialog", teams, false);
        teamScreen.YesNoDialog = Add("YesNoDialog", teams, false);
        teamScreen.LoveParticle = Add("LoveParticle", null, false);
        teamScreen.TabooParticle = Add("TabooParticle", null, false);
        AddButton(teams, teamScreen, "StartButton");
        AddButton(teams, teamScreen, "BackButton");
        AddButton(teamScreen.ConfirmDialog, teamScreen, "ConfirmButton");
        AddButton(teamScreen.ConfirmDialog, teamScreen, "CancelButton");
        AddButton(teamScreen.YesNoDialog, teamScreen, "YesButton");
        AddButton(teamScreen.YesNoDialog, teamScreen, "NoButton");

        InGameScreen game = inGame.AddComponent<InGameScreen>();
        game.WordText = Add("Word", inGame, true).AddComponent<Text>();
        // Taboo1 to Taboo4 are filled from columns 1 to 4 of the current card's row.
        game.TabooTexts = Enumerable.Range(1, 4).Select(i => Add("Taboo" + i, inGame, true).AddComponent<Text>()).ToArray();
        game.TimeText = Add("Time", inGame, true).AddComponent<Text>();
        game.PassText = Add("Passes", inGame, true).AddComponent<Text>();
        // Index 0 is team A and index 1 is team B in both arrays, matching InGameScreen's team
        // number.
        game.TeamNames = new[] { Add("TeamAName", inGame, true).AddComponent<Text>(), Add("TeamBName", inGame, true).AddComponent<Text>() };
        game.TeamScores = new[] { Add("TeamAScore", inGame, true).AddComponent<Text>(), Add("TeamBScore", inGame, true).AddComponent<Text>() };
        foreach (string method in new[] { "CorrectButton", "PassButton", "HomeButton" })
        {
            AddButton(inGame, game, method);
        }
    }

    private static GameObject Add(string name, GameObject parent, bool shown)
    {
        GameObject gameObject = new GameObject(name);
        // The parent is set before SetActive, so the active state that follows is judged against
        // the object's real place in the hierarchy.
        gameObject.transform.parent = parent == null ? null : parent.transform;
        // During Build the engine is not loaded, so this only records activeSelf; a new object is
        // already active, so shown true changes nothing.
        gameObject.SetActive(shown);
        return gameObject;
    }

    private static Image Tick(string name, GameObject parent)
    {
        Image tick = Add(name, parent, true).AddComponent<Image>();
        // The tick object stays shown while its image starts off, so the script can show a tick by
        // enabling the image alone.
        tick.enabled = false;
        return tick;
    }

    // A button named after its method and its argument, e.g. "DeckCkick 2".
    private static void AddButton(GameObject on, Object target, string method, params object[] arguments)
    {
        // Only the first argument goes into the name: method "DeckCkick" with argument 2 gives
        // "DeckCkick 2"; with no argument the name is just the method.
        AddButton(on, arguments.Length == 0 ? method : method + " " + arguments[0], target, method, arguments);
    }

    private static void AddButton(GameObject on, string name, Object target, string method, params object[] arguments)
    {
        // The button is a child of on, so it can be found and pressed only while on and all its
        // ancestors are shown.
        Button button = Add(name, on, true).AddComponent<Button>();
        button.Target = target;
        button.Method = method;
        button.Arguments = arguments;
    }

    // A private [SerializeField] field, filled as the editor's scene fills it.
    private static void Serialize(Object target, string field, object value)
    {
        // Looks up the field by name among the target's non-public instance fields and stores the
        // value as is. The value must fit the field's type, e.g. an Image[] for the tick arrays.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
