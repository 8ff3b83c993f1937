using UnityEngine;

// A scene's button: pressing it calls its target's method with its arguments, as the editor's
// On Click list would. It can be pressed only while the object it sits on is shown.
public class Button : MonoBehaviour
{
    public Object Target;
    public string Method;
    public object[] Arguments;

    public void Press()
    {
        Target.GetType().GetMethod(Method).Invoke(Target, Arguments);
    }
}
