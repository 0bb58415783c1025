/*
 * Connects the ad SDK's static events to the game's shared `Globals` flags and to `Main`. `Awake`
 * keeps one listener object through `AdmobAdAgent.RetainGameObject` and creates the `AdmobAd`
 * singleton. `OnEnable` and `OnDisable` attach and detach every handler and switch
 * `Globals.ad_enabled` on and off. The banner and interstitial receive and failure events also
 * update that flag. When an interstitial closes, the listener loads the next one, resets the
 * interval counter and calls `Main.SetFadeOutNewLevel` so play resumes.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour 
{
	public bool 			debug = true;

	/// <summary>
	/// Static, so it is shared by every listener instance across scene loads. It is passed by `ref`
	/// so `RetainGameObject` can record that a listener already exists.
	/// </summary>
	private static  bool	_instanceFound = false;

	void Awake ()
	{
		AdmobAdAgent.RetainGameObject (ref _instanceFound, gameObject, null);
		
		// Called only for its side effect, so the ad singleton exists before any event can fire.
		AdmobAd.Instance();		
	}

	void OnEnable()
	{
		// The events are static, so each `+=` here needs its matching `-=` in `OnDisable`.
		// Otherwise the agent keeps invoking handlers on a disabled or destroyed listener.
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
		AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
		
		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;

		// Enabling the listener counts as ads being available until a failure event clears the
		// flag.
		Globals.ad_enabled = true;
	}
	
	void OnDisable()
	{
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
		AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;

		Globals.ad_enabled = false;
	}
	
	void OnReceiveAd()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnReceiveAd() Fired.");
		Globals.ad_enabled = true;
	}
	
	void OnFailedToReceiveAd(string err)
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnFailedToReceiveAd() Fired. Error: "+err);
		// `Main.CheckNewLevel` and `FadeOutNewLevel` test this flag, so a failed load stops
		// level-ups from pausing the game for an ad.
		Globals.ad_enabled = false;
	}
	
	void OnPresentScreen()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnPresentScreen() Fired.");	
	}
	
	void OnDismissScreen()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnDismissScreen() Fired.");
	}
	
	void OnLeaveApplication()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnLeaveApplication() Fired.");
	}

	void OnReceiveAdInterstitial() 
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnReceiveAdInterstitial() Fired.");
		Globals.ad_enabled = true;
	}

	void OnFailedToReceiveAdInterstitial(string err)
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnFailedToReceiveAdInterstitial() Fired. Error: "+err);
		// `Main.CheckNewLevel` may already have paused the game while waiting for this
		// interstitial, so the pause is lifted here. Otherwise play would stay frozen with no ad
		// coming.
		Globals.pause=false;
		Globals.ad_enabled = false;
	}

	void OnPresentScreenInterstitial() 
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnPresentScreenInterstitial() Fired.");
	
		// `Main.FadeOutNewLevel` skips its countdown while this is set, and
		// `Main.CountTimeInterstitial` stops counting seconds.
		Globals.showing_intestitial = true;
	}

	void OnDismissScreenInterstitial()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnDismissScreenInterstitial() Fired.");

		//load new v O v
		AdmobAd.Instance().LoadInterstitialAd (true);
		Globals.showing_intestitial = false;
		// Restarts the seconds count that must exceed `Globals.interval_intersticial` before the
		// next level-up shows an ad.
		Globals.lapsed_time_intersticial = 0;

		// Needs a `Main` in the loaded scene. That call hides the ad notice and level-up panel,
		// resets the countdown and unpauses the game.
		FindObjectOfType<Main> ().SetFadeOutNewLevel ();
	}

	void OnLeaveApplicationInterstitial()
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnLeaveApplicationInterstitial() Fired.");
	}

	void OnAdShown() 
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnAdShown() Fired.");
	}

	void OnAdHidden() 
	{
		if (debug) Debug.Log (GetType().ToString()+" - OnAdHidden() Fired.");
	}
}
