// Stand-in for the ad plug-in: no ad service is rebuilt, a call prints one line.
using UnityEngine;

public static class AdmobVNTIS
{
    public static void _showBanner() => Debug.Log("ad: banner");
}

public static class AdmobVNTIS_Interstitial
{
    public static void _showInterstitialImmediately() => Debug.Log("ad: interstitial");
}
