/*
 * Checks the team screen reached after playing a deck. Loading plays the camera and then shows it,
 * the start button leads through two dialogs, and Back returns to the decks.
 */
using UnityEngine;
using Xunit;

public class TeamScreenTests : SceneTest
{
    [Fact]
    public void LoadingPlaysTheCameraThenShowsTheTeamScreen()
    {
        Press("OpenDeck", "DeckCkick 2", "PlayConfirmButton");

        Assert.Contains("camera playing", Screen.ToString());
        Assert.False(Shown("LoadingScreen"));
        Assert.True(Shown("TeamScreen"));
    }

    [Fact]
    public void TeamNamesAreSavedAndYesStartsTheGameForTenEnergy()
    {
        Press("OpenDeck", "DeckCkick 3", "PlayConfirmButton", "type TeamA Lions", "StartButton");
        Assert.True(Shown("ConfirmDialog"));
        Assert.Equal("Lions", PlayerPrefs.GetString("TeamA"));
        // Team B was never typed in, so its default name is what gets saved.
        Assert.Equal("Team B", PlayerPrefs.GetString("TeamB"));

        Press("CancelButton", "StartButton", "ConfirmButton");
        Assert.False(Shown("ConfirmDialog"));
        Assert.True(Shown("YesNoDialog"));

        // No closes the second dialog, so the start has to be repeated, and only Yes takes the 10
        // energy, leaving 90.
        Press("NoButton", "StartButton", "ConfirmButton", "YesButton");
        Assert.Equal(90, GameManager.Energy);
        Assert.False(Shown("TeamScreen"));
        Assert.True(Shown("InGameScreen(Clone)"));
    }

    [Fact]
    public void BackGoesToTheDecks()
    {
        Press("OpenDeck", "DeckCkick 1", "PlayConfirmButton", "BackButton");

        Assert.False(Shown("TeamScreen"));
        Assert.True(Shown("DeckScreen"));
    }
}
