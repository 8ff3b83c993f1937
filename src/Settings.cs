/*
 * Options panel that ticks the chosen round duration and maximum passes, and writes each choice to
 * both GameManager and PlayerPrefs. Start re-applies the current GameManager values, so the ticks
 * match when the panel opens and those values are saved again. Closing fires the Switch animation,
 * and CloseAnimationEnd then hides the root.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    [SerializeField]
    private Image[] DurationTicks;
    [SerializeField]
    private Image[] PassesTicks;
    
    public GameObject root;
    private void Start() 
    {
        RoundDurationSelector(GameManager.ROUND_DURATION);
        MaxPassSelector(GameManager.MAX_PASS);
    }
    public void RoundDurationSelector(int duration)
    {
        // All three ticks are cleared first. A value other than 1, 3 or 5 leaves no tick shown and
        // changes neither GameManager nor PlayerPrefs.
        DurationTicks[0].enabled = false;
        DurationTicks[1].enabled = false;
        DurationTicks[2].enabled = false;

        // Duration 1 maps to tick 0, 3 to tick 1 and 5 to tick 2.
        if(duration == 1)
        {
            PlayerPrefs.SetInt("RoundDuration",1);
            GameManager.ROUND_DURATION = 1;
            DurationTicks[0].enabled = true;
        }
        else if(duration == 3)
        {
            PlayerPrefs.SetInt("RoundDuration",3);
            GameManager.ROUND_DURATION = 3;
            DurationTicks[1].enabled = true;
        }
        else if(duration == 5)
        {
            PlayerPrefs.SetInt("RoundDuration",5);
            GameManager.ROUND_DURATION = 5;
            DurationTicks[2].enabled = true;
        }
    }

    public void MaxPassSelector(int passes)
    {
        // Same pattern: 5, 7 and 10 map to ticks 0, 1 and 2, and any other value only clears the
        // ticks.
        PassesTicks[0].enabled = false;
        PassesTicks[1].enabled = false;
        PassesTicks[2].enabled = false;

        if(passes == 5)
        {
            PlayerPrefs.SetInt("MaxPass",5);
            GameManager.MAX_PASS = 5;
            PassesTicks[0].enabled = true;
        }
        else if(passes == 7)
        {
            PlayerPrefs.SetInt("MaxPass",7);
            GameManager.MAX_PASS = 7;
            PassesTicks[1].enabled = true;
        }
        else if(passes == 10)
        {
            PlayerPrefs.SetInt("MaxPass",10);
            GameManager.MAX_PASS = 10;
            PassesTicks[2].enabled = true;
        }
    }

    public void CloseOptionsScreen()
    {
        GetComponent<Animator>().SetTrigger("Switch");
    }

    /// <summary>
    /// Deactivates the root rather than this object, so the whole panel disappears once the
    /// animation ends.
    /// </summary>
    public void CloseAnimationEnd()
    {
        root.SetActive(false);
    }
}
