using UnityEngine;

public class LoadingAnimationEvent : MonoBehaviour
{
    public GameObject TeamScreen;
    public GameObject Parent;
    public void AdTime()
    {
    }

    public void EndLoading()
    {
        Parent.SetActive(false);
        TeamScreen.SetActive(true);
    }
}
