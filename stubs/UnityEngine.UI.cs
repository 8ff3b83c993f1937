// Stand-in for Unity's UI package (UnityEngine.UI): only the members that the game's scripts call.
// A text prints what it is set to, as the screen would show it; an image's enabled is Behaviour's.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        private string shown = "";

        public string text
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    shown = value;
                    Engine.Print(gameObject.name + ": " + value);
                }
            }
        }
    }

    public class Image : MonoBehaviour
    {
    }
}
