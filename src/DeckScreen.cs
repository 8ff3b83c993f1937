/*
 * Shows the deck picker with the current energy, tracks which popup is open, and gates playing or
 * unlocking a deck on GameManager energy. Deck unlocks persist in PlayerPrefs under "Deck" plus
 * the id, and DeckLock is indexed by id minus one. The earning paths, a rewarded ad and a one-time
 * social reward, add energy to GameManager and then refresh the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class DeckScreen : MonoBehaviour
{
    public GameObject HomeScreen;
    public GameObject TeamScreen;
    public Text EnergyViewText;
    public GameObject[] PopUps;
    public GameObject[] DeckLock;
    public GameObject CamWall;
    public GameObject LoadingScreen;

    /// <summary>
    /// Index into PopUps of the single popup that CanclePopup hides. Opening another popup without
    /// cancelling first leaves the earlier one visible.
    /// </summary>
    private int PopUpOpend;
    private string FbPage = "https://www.facebook.com/examplestudio";
    private int DeckClicked;
    public void Awake() {
        
    }
    void OnEnable()
    {
        UpdateEnergyView();
    }
    void Start()
    {
        UpdateEnergyView();

        // Only ids 4 to 8 can be locked, so DeckLock needs at least eight entries. For example,
        // deck 5 maps to DeckLock[4].
        for(int i = 4;i<=8;i++)
        {
            if(PlayerPrefs.GetInt("Deck"+i)==420)
            {
                DeckLock[i-1].SetActive(false);
            }
        }
    }

    public void BackButton()
    {
        HomeScreen.SetActive(true);
        this.gameObject.SetActive(false);
        AdManager.ad.DeleteBanner();
    }

    public void DeckCkick(int deckId)
    {
        DeckClicked = deckId;
        GameManager.DECK_SELECTED = deckId;
        // Decks 1 to 3 always go straight to popup 0. Higher ids show popup 2 until their
        // PlayerPrefs key holds 420.
        if(deckId<4)
        {
            PopUps[0].SetActive(true);
            PopUpOpend = 0;
        }
        else if(deckId>=4)
        {
            if(PlayerPrefs.GetInt("Deck"+deckId)==420)  
            {
                PopUps[0].SetActive(true);
                PopUpOpend = 0;
            }
            else
            {
                PopUps[2].SetActive(true);
                PopUpOpend = 2;
            }
        }

        
    }

    public void PlayConfirmButton()
    {
        // Energy is only checked here. The 10 is deducted later, in TeamScreen.YesButton.
        if(GameManager.Energy>=10)
        {
            CanclePopup();
            LoadingScreen.SetActive(true);
            this.gameObject.SetActive(false);
            CamWall.SetActive(true);
            AdManager.ad.DeleteBanner();
        }
        else
        {
            CanclePopup();
            PopUps[3].SetActive(true);
            PopUpOpend = 3;
            //NotEnoughEnergy
        }
    }

    public void UnlockConfirmButton()
    {
        // For example, 250 energy becomes 50, and the deck stays unlocked across sessions through
        // PlayerPrefs.
        if(GameManager.Energy>=200)
        {
            CanclePopup();
            GameManager.CutEnergy(200);
            UpdateEnergyView();
            PlayerPrefs.SetInt("Deck"+DeckClicked,420);
            DeckLock[DeckClicked-1].SetActive(false);
        } else
        {
            CanclePopup();
            PopUps[3].SetActive(true);
            PopUpOpend = 3;
        }
    }

    /// <summary>
    /// Unlocks the deck with no energy check or cost.
    /// </summary>
    public void BuyDeckConfirmed()
    {
        CanclePopup();
        PlayerPrefs.SetInt("Deck"+DeckClicked,420);
        DeckLock[DeckClicked-1].SetActive(false);
        
    }

    public void EarnConfirmButton()
    {
        CanclePopup();
        PopUps[4].SetActive(true);
        PopUpOpend = 4;
    }

    public void WatchAndEarn()
    {
        // If no ad is ready, nothing happens and the popup stays open. Energy is added only when
        // the ad reports Finished, not when it is skipped or fails.
        if(Advertisement.IsReady())
        {
            PopUps[PopUpOpend].SetActive(false);
            ShowOptions options = new ShowOptions();
            options.resultCallback = result =>
            {
                if(result == ShowResult.Finished)
                {
                    GameManager.AddEnergy(20);
                    UpdateEnergyView();
                }
            };
            Advertisement.Show(options);
        }

    }
    public void FacebookEarn()
    {
        // The FBE flag makes the 20-energy reward one-time. Later calls only open the page.
        if(PlayerPrefs.GetInt("FBE")!=420)
        {
            PlayerPrefs.SetInt("FBE",420);
            GameManager.AddEnergy(20);
            UpdateEnergyView();
            Application.OpenURL(FbPage);
            Debug.Log("Fuck");
        }
        else
        {
            Application.OpenURL(FbPage);
            Debug.Log("Suck");
        }
    }

    public void EarnFreeEnergyButton()
    {
        PopUps[4].SetActive(true);
        PopUpOpend = 4;
    }

    public void BuyEnergyButton()
    {
        PopUps[5].SetActive(true);
        PopUpOpend = 5;
    }

    /// <summary>
    /// Must run before PopUpOpend is reassigned, or the wrong popup is hidden.
    /// </summary>
    public void CanclePopup()
    {
        PopUps[PopUpOpend].SetActive(false);
    }
    public void UpdateEnergyView()
    {
        EnergyViewText.text = GameManager.Energy.ToString();
    }
}
