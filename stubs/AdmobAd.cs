// Stand-in for the ad plugin (AdmobAd, AdmobAdAgent): no ad network. An interstitial loads at once; shown,
// it is presented and closed at once; shown with none loaded, it fails.
using UnityEngine;

public class AdmobAdAgent
{
    static GameObject kept;

    public static event Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication, OnAdShown, OnAdHidden;
    public static event Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
    public static event Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

    /// <summary>Keeps the first listener across scene loads and removes a later copy at once.</summary>
    public static void RetainGameObject(ref bool found, GameObject go, object unused)
    {
        if (found && kept)
        {
            UnityEngine.Object.DestroyImmediate(go);
            return;
        }
        found = true;
        kept = go;
        UnityEngine.Object.DontDestroyOnLoad(go);
    }

    internal static void Received() => OnReceiveAdInterstitial?.Invoke();
    internal static void Failed(string reason) => OnFailedToReceiveAdInterstitial?.Invoke(reason);

    internal static void Shown()
    {
        OnPresentScreenInterstitial?.Invoke();
        OnDismissScreenInterstitial?.Invoke();
    }
}

public class AdmobAd
{
    static AdmobAd instance;

    /// <summary>Whether an interstitial is loaded and not shown yet.</summary>
    public bool interstitialLoaded;

    public static AdmobAd Instance() => instance ??= new AdmobAd();
    internal static void Reset() => instance = null;

    public void LoadInterstitialAd(bool unused)
    {
        interstitialLoaded = true;
        Debug.Log("Ad: interstitial loaded");
        AdmobAdAgent.Received();
    }

    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("Ad: no interstitial to show");
            AdmobAdAgent.Failed("no interstitial loaded");
            return;
        }
        interstitialLoaded = false;
        Debug.Log("Ad: interstitial shown and closed");
        AdmobAdAgent.Shown();
    }
}
