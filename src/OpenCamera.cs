using UnityEngine;

public class OpenCamera : MonoBehaviour
{

    private WebCamTexture mCamera;
    public Material mat;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the default camera device. Playback is never stopped in this class.
        mCamera = new WebCamTexture();
        mat.mainTexture = mCamera;
        mCamera.Play();
    }

}
