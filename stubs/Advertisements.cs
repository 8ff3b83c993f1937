// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements), an ad service that is not rebuilt
// here: it is ready once initialised, and Show says that a video ad was shown and watched to its end.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Engine.Print("Unity Ads initialised: " + gameId);
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show(ShowOptions options)
        {
            Engine.Print("video ad shown");
            options.resultCallback(ShowResult.Finished);
        }
    }

    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }
}
