// Stand-in for Unity's UI package (UnityEngine.UI): only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public bool enabled = true;
    }
}
