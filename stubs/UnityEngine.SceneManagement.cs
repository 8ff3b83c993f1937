// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the game's scripts only name
// the namespace, so it holds nothing but what lets their using compile.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
