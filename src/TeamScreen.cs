/*
 * Collects two team names, then shows a confirm dialog followed by a yes/no dialog before a round
 * starts. Choosing yes spawns a copy of the in-game screen and charges the 10 energy that
 * DeckScreen only checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TeamScreen : MonoBehaviour
{
    public GameObject DeckScreen;
    public GameObject InGameScreen;
    public Text[] Teams;
    public GameObject ConfirmDialog;
    public GameObject YesNoDialog;

    public GameObject LoveParticle;
    public GameObject TabooParticle;


    void Start()
    {
        
    }

    public void BackButton()
    {
        DeckScreen.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void StartButton()
    {
        // Empty fields fall back to default names. The names are saved before any confirmation, so
        // cancelling keeps them.
        if (Teams[0].text!=string.Empty)
        {
            PlayerPrefs.SetString("TeamA",Teams[0].text);
        }
        else
        {
            PlayerPrefs.SetString("TeamA","Team A");
        }

        if (Teams[1].text!=string.Empty)
        {
            PlayerPrefs.SetString("TeamB",Teams[1].text);
        }
        else
        {
            PlayerPrefs.SetString("TeamB","Team B");
        }

        ConfirmDialog.SetActive(true);
    }

    public void ConfirmButton()
    {
        ConfirmDialog.SetActive(false);
        YesNoDialog.SetActive(true);
    }

    public void YesButton()
    {
        LoveParticle.SetActive(true);
        TabooParticle.SetActive(true);
        // The copy takes the template's own position and rotation. Energy is cut with no fresh
        // balance check here.
        Instantiate(InGameScreen,InGameScreen.transform.position,InGameScreen.transform.rotation);
        GameManager.CutEnergy(10);
        YesNoDialog.SetActive(false);
        this.gameObject.SetActive(false);
    }
    public void CancelButton()
    {
        ConfirmDialog.SetActive(false);
    }

    public void NoButton()
    {
        YesNoDialog.SetActive(false);
    }
}
