/*
 * Checks, through the console output collected in Screen, that every ad call uses the one ad set
 * picked at start, and that deck purchases and Clear change what a restarted game remembers. Each
 * test starts from a freshly built scene with no saved data, and Restart checks saved state in a
 * separate process.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdsAndStoreTests : SceneTest
{
    [Fact]
    public void TheDeckScreenHasABannerOfTheStartsAdSetUntilItIsLeft()
    {
        // The one character after the Unity game id prefix names the ad set chosen at start, and
        // every later ad id must end with that same character.
        string set = Regex.Match(Screen.ToString(), "Unity Ads initialised: YOUR_UNITY_GAME_ID_(.)").Groups[1].Value;
        Assert.Contains("AdMob initialised: YOUR_ADMOB_APP_ID_" + set, Screen.ToString());

        Press("StartGameButton", "LoginFacebook");
        Assert.Contains("banner shown: YOUR_ADMOB_BANNER_ID_" + set, Screen.ToString());

        Press("BackButton");
        Assert.Contains("banner removed: YOUR_ADMOB_BANNER_ID_" + set, Screen.ToString());
    }

    [Fact]
    public void LoadingShowsTheReadyInterstitialThenLoadsTheNext()
    {
        // The trailing \s*$ requires the interstitial load to be the last thing printed at start,
        // so one is ready before any deck is played.
        Assert.Matches("interstitial loaded: YOUR_ADMOB_INTERSTITIAL_ID_.\\s*$", Screen.ToString());

        Press("OpenDeck", "DeckCkick 2", "PlayConfirmButton");

        // The backreference \1 requires the next interstitial loaded to carry the same id as the
        // one just shown, and both must print before the loading screen hides.
        Assert.Matches("interstitial shown: (\\S+)\\s+interstitial loaded: \\1\\s+hidden LoadingScreen\\s+shown TeamScreen", Screen.ToString());
    }

    [Fact]
    public void AnUnpaidPurchaseLeavesTheDeckLockedAndAPaidOneUnlocksItForGood()
    {
        Press("OpenDeck", "DeckCkick 7", "BuyDeckButton");
        Assert.Contains("purchase not paid", Screen.ToString());
        Assert.True(Shown("DeckLock7"));

        // Store.paid is static, so the finally resets it even if the press throws, and later
        // purchases stay unpaid.
        Store.paid = true;
        try
        {
            Press("BuyDeckButton");
        }
        finally
        {
            Store.paid = false;
        }
        Assert.False(Shown("DeckLock7"));
        Assert.False(Shown("LockedDeckPopUp"));
        // A new process starts with only saved data, so the lock being hidden there shows that the
        // unlock was stored.
        Assert.Contains("hidden DeckLock7", Restart("OpenDeck"));
    }

    [Fact]
    public void ClearForgetsTheLogInTheEnergyAndTheUnlockedDecks()
    {
        PlayerPrefs.SetInt("Energy", 300);
        // 300 energy covers the 200 unlock cost, so deck 5 is really unlocked before Clear erases
        // it.
        Press("StartGameButton", "LoginFacebook", "DeckCkick 5", "UnlockConfirmButton", "BackButton", "Clear");

        string restarted = Restart("StartGameButton", "PlayWithoutFacebook", "LogInButton");

        Assert.Contains("shown LogInScreen", restarted);
        Assert.Contains("Energy: 100", restarted);
        Assert.DoesNotContain("DeckLock5", restarted);
    }
}
