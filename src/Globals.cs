/*
 * Holds game-wide static state shared by the scene scripts: score counters, the pause flag read by
 * moving objects, interstitial and ad counters, and service ids. ResetVars restores per-game
 * values but leaves the ad settings and volume untouched. The helpers report the runtime platform
 * and find a direct child transform.
 */
using UnityEngine;

public static class Globals{

	public const string LEADERBOARD_POINTS = "YOUR_LEADERBOARD_POINTS_ID";
	public const string ARCHIEVEMENT_BEGINNER = "YOUR_ACHIEVEMENT_BEGINNER_ID";
	public const string ARCHIEVEMENT_AMAZING = "YOUR_ACHIEVEMENT_AMAZING_ID";
	public const string ARCHIEVEMENT_GOOD_SHOOTING = "YOUR_ACHIEVEMENT_GOOD_SHOOTING_ID";
	public const string ARCHIEVEMENT_PRINCE_OF_HEAVEN = "YOUR_ACHIEVEMENT_PRINCE_OF_HEAVEN_ID";
	public const string ARCHIEVEMENT_IT_LOOKS_LIKE_YOU_DEVOTE_TO_THIS = "YOUR_ACHIEVEMENT_DEVOTE_ID";

	public static bool mostre_intersticial;
	public static float volumenEfectos=0.6f;
	public static int puntos = 0;
	public static int puntos_temp = 0;
	public static int interval_intersticial=300;
	public static int lapsed_time_intersticial = 0;
	public static bool pause=false;
	public static bool showing_intestitial = false;
	public static bool connected_to_internet=false;

	//for admob
	public static bool ad_enabled=false;
	public static int total_count_ad=5;
	/// <summary>
	/// Copied from total_count_ad during static initialization, so it starts at 5. Later changes to
	/// total_count_ad do not update it.
	/// </summary>
	public static int count_ad=total_count_ad;

	public static void ResetVars(){
	 puntos = 0;
	  puntos_temp = 0;
	  pause=false;
	  lapsed_time_intersticial = 0;
	  showing_intestitial = false;
	  connected_to_internet=false;
	}

	public static bool TestingInEditor()
	{
		return Application.platform.Equals(RuntimePlatform.WindowsEditor)||Application.platform.Equals(RuntimePlatform.OSXEditor);
	}
	public static bool IsIPhone()
	{
		return Application.platform.Equals(RuntimePlatform.IPhonePlayer);
	}
	public static bool IsWp8()
	{
		return Application.platform.Equals(RuntimePlatform.WP8Player);
	}

	/// <summary>
	/// Checks direct children only, not deeper descendants. Returns the first child whose name
	/// starts with the given text, so "Puntos" also matches "Puntos2", or null if none match.
	/// </summary>
	public static Transform GetChildByName(Transform parent,string name)
	{
		foreach(Transform child in parent) 
		{
			if(child.transform.name.StartsWith(name))
				return child;
		}
		return null;
	}

	public static Transform GetChildByTag(Transform parent,string tag)
	{
		foreach(Transform child in parent) 
		{
			if(child.transform.tag==tag)
				return child;
		}
		return null;
	}
}
