// Stand-in for the ad plugin's admobdemo, an ad service that cannot be had here: it shows no ad and logs that
// one would show.
using UnityEngine;

public class admobdemo
{
    public static admobdemo Instacce = new admobdemo();

    // 插页广告
    public void ShowAda()
    {
        Debug.Log("admob: an interstitial ad would show here");
    }

    // 激励广告
    public void ShowId()
    {
        Debug.Log("admob: a rewarded ad would show here");
    }
}
