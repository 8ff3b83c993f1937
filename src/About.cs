/*
 * Closing fires the Animator's Switch trigger, and CloseAnimationEnd later deactivates the root
 * object.
 */
using UnityEngine;

public class About : MonoBehaviour
{
    public GameObject root;
    
    public void CloseAboutScreen()
    {
        GetComponent<Animator>().SetTrigger("Switch");
    }

    public void CloseAnimationEnd()
    {
        root.SetActive(false);
    }
}
