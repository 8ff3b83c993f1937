/*
 * Drives the deck screen through button presses and checks which pop-ups appear for free and
 * locked decks and how the energy count changes. The constructor clears all saved data, after
 * which the game starts at 100 energy. So tests that need another amount write "Energy" into
 * PlayerPrefs before pressing anything.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DeckScreenTests : SceneTest
{
    [Fact]
    public void TheDeckScreenShowsTheEnergyAndBackGoesHome()
    {
        Press("StartGameButton", "LoginFacebook");
        Assert.Equal("100", TextOf("Energy"));

        Press("BackButton");

        Assert.True(Shown("HomeScreen"));
        Assert.False(Shown("DeckScreen"));
    }

    [Fact]
    public void AFreeDeckPlaysWithTenEnergyOrMore()
    {
        Press("OpenDeck", "DeckCkick 2");
        Assert.True(Shown("PlayPopUp"));
        // DECK_SELECTED is static on GameManager, so it holds the number of the deck last clicked.
        Assert.Equal(2, GameManager.DECK_SELECTED);

        Press("PlayConfirmButton");

        Assert.False(Shown("PlayPopUp"));
        Assert.False(Shown("DeckScreen"));
        Assert.Contains("shown LoadingScreen", Screen.ToString());
    }

    [Fact]
    public void AFreeDeckWithLessThanTenEnergyShowsNotEnoughEnergy()
    {
        // Nine is one below the ten energy a play needs, so the play is refused and the deck
        // screen stays up.
        PlayerPrefs.SetInt("Energy", 9);
        Press("OpenDeck", "DeckCkick 1", "PlayConfirmButton");

        Assert.True(Shown("NotEnoughEnergyPopUp"));
        Assert.True(Shown("DeckScreen"));
        Assert.False(Shown("LoadingScreen"));
    }

    [Fact]
    public void ALockedDeckUnlocksForGoodFor200Energy()
    {
        Press("OpenDeck", "DeckCkick 6");
        Assert.True(Shown("LockedDeckPopUp"));

        // With the default 100 energy the 200 unlock fails, and the energy is left untouched.
        Press("UnlockConfirmButton");
        Assert.True(Shown("NotEnoughEnergyPopUp"));
        Assert.True(Shown("DeckLock6"));
        Assert.Equal(100, GameManager.Energy);

        // 250 minus the 200 unlock leaves the 50 that the screen shows.
        PlayerPrefs.SetInt("Energy", 250);
        Press("CanclePopup", "DeckCkick 6", "UnlockConfirmButton");
        Assert.False(Shown("DeckLock6"));
        Assert.Equal("50", TextOf("Energy"));

        Press("DeckCkick 6");
        Assert.True(Shown("PlayPopUp"));
        Assert.Contains("hidden DeckLock6", Restart("OpenDeck"));
    }

    [Fact]
    public void EarnEnergyFromAVideoAdAndOnceOnlyFromTheFacebookPage()
    {
        PlayerPrefs.SetInt("Energy", 0);
        // Zero energy makes the play fail, and confirming on the not-enough pop-up opens the earn
        // pop-up.
        Press("OpenDeck", "DeckCkick 1", "PlayConfirmButton", "EarnConfirmButton");
        Assert.True(Shown("EarnFreeEnergyPopUp"));

        Press("WatchAndEarn");
        Assert.Contains("video ad shown", Screen.ToString());
        Assert.Equal("20", TextOf("Energy"));
        Assert.False(Shown("EarnFreeEnergyPopUp"));

        // The second FacebookEarn opens the page again but adds nothing: 20 plus one reward of 20
        // gives 40, while the page count is 2.
        Press("EarnFreeEnergyButton", "FacebookEarn", "FacebookEarn", "CanclePopup");
        Assert.Equal("40", TextOf("Energy"));
        Assert.Equal(2, Regex.Matches(Screen.ToString(), "page opened: https://www.facebook.com/").Count);
        Assert.False(Shown("EarnFreeEnergyPopUp"));

        Press("BuyEnergyButton");
        Assert.True(Shown("BuyEnergyPopUp"));
        Press("CanclePopup");
        Assert.False(Shown("BuyEnergyPopUp"));
    }
}
