// Stand-in for the ad network's SDK (UnityEngine.Advertisements): no ad service is reached here, so no
// ad is ever ready and the scripts fall back to the ad wrapper's interstitial.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId)
        {
            Debug.Log("Ad network: initialised for " + gameId);
        }

        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
            Debug.Log("Ad network: video ad");
        }
    }
}
