/*
 * Front menu that opens the option, about, tutorial and deck screens, and routes play through an
 * optional Facebook login. The PlayerPrefs flag "FB_LOG_IN" remembers that a login ran, so later
 * starts go straight to the deck screen. Showing the deck screen also requests a banner ad.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class HomeScreen : MonoBehaviour
{
    public GameObject OptionScreen;
    public GameObject DeckScreen;
    public GameObject AboutScreen;
    public GameObject TutorialScreen;
    public GameObject LogInScreen;
    public GameObject ChangeAccountScren;
    public GameObject LogInDialog;
    /// <summary>
    /// Assigned in Start, so it stays null until this screen has started once.
    /// </summary>
    public static GameObject HomeScreenView;
    private void Awake() {
        FB.Init();
    }

    private void Start() {
        HomeScreenView = this.gameObject;
    }

    public void OptionsOpen()
    {
        OptionScreen.SetActive(true);
    }

    public void OpenDeck()
    {
        DeckScreen.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void StartGameButton()
    {
        // GetInt returns 0 when the key is missing, so the first launch shows the login screen.
        if(PlayerPrefs.GetInt("FB_LOG_IN")==0)
        {
            LogInScreen.SetActive(true);
        } else
        {
            ContinePlay();
        }
    }

    public void LoginFacebook()
    {
        var permisions = new List<string>(){"public_profile","email","user_friends"};
        FB.LogInWithReadPermissions(permisions, ChekLogin);
        
    }

    public void LogInButton()
    {
        LogInDialog.SetActive(false);
        LogInScreen.SetActive(false);
        ContinePlay();
    }
    void ChekLogin(ILoginResult result)
    {
        // Both outcomes set the flag and continue, so a failed or cancelled login still skips the
        // prompt next time.
        if(FB.IsLoggedIn)
        {
            PlayerPrefs.SetInt("FB_LOG_IN", 420);
            ContinePlay();
        } else
        {
            PlayerPrefs.SetInt("FB_LOG_IN", 420);
            ContinePlay();
        }
    }

    public void ChangeAccount()
    {
        // Logging out first makes the following login start fresh rather than reuse the current
        // session.
        FB.LogOut();
        LoginFacebook();
    }

    public void CancelLogIn()
    {
        LogInScreen.SetActive(false);
    }
    public void ContinePlay()
    {
        LogInScreen.SetActive(false);
        ChangeAccountScren.SetActive(false);
        this.gameObject.SetActive(false);
        DeckScreen.SetActive(true);
        // The banner requested here is removed by DeckScreen's back and play buttons.
        AdManager.ad.RequestBanner();
    }

    public void OpenAbout()
    {
        AboutScreen.SetActive(true);
    }

    public void OpenTutorial()
    {
        TutorialScreen.SetActive(true);
    }

    public void Clear()
    {
        // Wipes every saved key, including deck unlocks, the login flag, the reward flag and the
        // settings.
        PlayerPrefs.DeleteAll();
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
