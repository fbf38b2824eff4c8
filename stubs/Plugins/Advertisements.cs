// Replacement for the ad wrapper plug-in: a plain stand-in that prints which ad it would show and where.
using UnityEngine;

public class Advertisements
{
    private static readonly Advertisements instance = new Advertisements();

    public static Advertisements Instance
    {
        get { return instance; }
    }

    public void Initialize()
    {
        Debug.Log("Ads: initialised");
    }

    public void ShowBanner(BannerPosition position)
    {
        Debug.Log("Ads: banner at " + position);
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads: interstitial");
    }
}
