/*
 * Covers the home screen's buttons: the log-in choices, change account, options, about, tutorial,
 * deck and exit. Restart confirms what a new run remembers. Ticked reads whether a tick's Image
 * component is enabled, which is how the option rows mark their choice.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeScreenTests : SceneTest
{
    [Fact]
    public void StartShowsTheHomeScreenAndInitialisesAdsWithSetAOrB()
    {
        Assert.True(Shown("HomeScreen"));
        Assert.False(Shown("DeckScreen"));
        // The SceneTest constructor resets AdManager.ad to null, so a non-null value here was set
        // by this start.
        Assert.NotNull(AdManager.ad);
        Assert.Matches("Unity Ads initialised: YOUR_UNITY_GAME_ID_[AB]", Screen.ToString());
    }

    [Fact]
    public void PlayAsksForTheLogInFirstAndAfterARestartGoesStraightToTheDecks()
    {
        Press("StartGameButton");
        Assert.True(Shown("LogInScreen"));
        Assert.False(Shown("DeckScreen"));

        Press("LoginFacebook");
        // The saved log-in survives into the new process, so Start there goes straight to the
        // decks.
        string restarted = Restart("StartGameButton");

        Assert.Contains("shown DeckScreen", restarted);
        Assert.Contains("Energy: 100", restarted);
        Assert.DoesNotContain("LogInScreen", restarted);
    }

    [Fact]
    public void LogInWithFacebookIsRememberedAndShowsTheDecks()
    {
        Press("StartGameButton", "LoginFacebook");

        // The log-in is recorded as this exact stored value, against the 0 read when no log-in
        // happened.
        Assert.Equal(420, PlayerPrefs.GetInt("FB_LOG_IN"));
        Assert.False(Shown("HomeScreen"));
        Assert.True(Shown("DeckScreen"));
        Assert.Equal("100", TextOf("Energy"));
    }

    [Fact]
    public void PlayWithoutFacebookShowsTheDecksAndCancelGoesBackHome()
    {
        Press("StartGameButton", "CancelLogIn");
        Assert.False(Shown("LogInScreen"));
        Assert.True(Shown("HomeScreen"));

        Press("StartGameButton", "PlayWithoutFacebook", "LogInButton");
        Assert.False(Shown("LogInScreen"));
        Assert.True(Shown("DeckScreen"));
    }

    [Fact]
    public void ChangeAccountLogsOutAndInAgainThenShowsTheDecks()
    {
        Press("OpenChangeAccount", "ChangeAccount");

        // The regex requires the log-out to be printed before the new log-in.
        Assert.Matches("Facebook: logged out\\s+Facebook: logged in", Screen.ToString());
        Assert.False(Shown("ChangeAccountScreen"));
        Assert.True(Shown("DeckScreen"));
    }

    [Fact]
    public void OptionsTickOneChoicePerRowAndKeepItAfterARestart()
    {
        Press("OptionsOpen");
        // Before any choice, the first option in each row is ticked.
        Assert.True(Ticked("RoundTick1"));
        Assert.True(Ticked("PassTick5"));

        Press("RoundDurationSelector 3", "MaxPassSelector 10", "CloseOptionsScreen");

        Assert.False(Shown("OptionScreen"));
        // Each row keeps exactly one tick on, so choosing 3 and 10 turns the other ticks in those
        // rows off.
        Assert.Equal(new[] { false, true, false }, new[] { "RoundTick1", "RoundTick3", "RoundTick5" }.Select(Ticked));
        Assert.Equal(new[] { false, false, true }, new[] { "PassTick5", "PassTick7", "PassTick10" }.Select(Ticked));
        string restarted = Restart("OptionsOpen");
        Assert.Contains("RoundTick3: on", restarted);
        Assert.Contains("PassTick10: on", restarted);
    }

    [Fact]
    public void AboutOpensAndCloses()
    {
        Press("OpenAbout");
        Assert.True(Shown("AboutScreen"));

        Press("CloseAboutScreen");
        Assert.False(Shown("AboutScreen"));
    }

    [Fact]
    public void TutorialOpensAndCloses()
    {
        Press("OpenTutorial");
        Assert.True(Shown("TutorialScreen"));

        Press("CloseTutorial");
        Assert.False(Shown("TutorialScreen"));
    }

    [Fact]
    public void OpenDeckShowsTheDecks()
    {
        Press("OpenDeck");

        Assert.False(Shown("HomeScreen"));
        Assert.True(Shown("DeckScreen"));
        Assert.Equal("100", TextOf("Energy"));
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // ExitGame runs first, so OpenAbout never takes effect and "quit" is the last thing
        // printed.
        string output = Restart("ExitGame", "OpenAbout");

        Assert.EndsWith("quit", output.Trim());
    }

    [Fact]
    public void AButtonWhoseObjectIsHiddenDoesNothing()
    {
        // With the home screen up, LoginFacebook's object is hidden, so the press only prints a
        // notice and stores nothing.
        Press("LoginFacebook");

        Assert.Contains("LoginFacebook is not shown", Screen.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("FB_LOG_IN"));
        Assert.True(Shown("HomeScreen"));
    }

    private static bool Ticked(string tick)
    {
        // A chosen option is marked by its Image being enabled, not by the object's active state.
        return Find(tick).GetComponent<Image>().enabled;
    }
}
