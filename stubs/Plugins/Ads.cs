// Plain stand-ins of the ad services (banner, interstitial and video networks), which can't be had here.
// They show nothing and only log each request through Debug.Log.
using UnityEngine;

public static class DorbeVan
{
    public enum TeldetixAdPostion { TopLeft, BottomRight }
    public static void ShowAddBanner(TeldetixAdPostion position) { Debug.Log("ad: banner " + position); }
    public static void ShowInterstitial() { Debug.Log("ad: interstitial"); }
    public static void ShowChartboost() { Debug.Log("ad: chartboost"); }
    public static void ShowUnityAd() { Debug.Log("ad: unity video"); }
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();
    public void RequestInterstitial() { Debug.Log("ad: admob request"); }
    public void showInterstitial() { Debug.Log("ad: admob interstitial"); }
}
