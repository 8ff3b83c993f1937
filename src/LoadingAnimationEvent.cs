/*
 * Hooks that trigger an ad, then deactivate the loading parent and activate the team screen.
 */
using UnityEngine;

public class LoadingAnimationEvent : MonoBehaviour
{
    public GameObject TeamScreen;
    public GameObject Parent;
    public void AdTime()
    {
        AdManager.ad.ShowInAds();
    }

    public void EndLoading()
    {
        Parent.SetActive(false);
        TeamScreen.SetActive(true);
    }
}
