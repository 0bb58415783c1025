/*
 * Logs back in to Google Play Games at start when the stored connected flag is "True" and nobody
 * is signed in.
 */
using UnityEngine;
using Scripts;


public class PlayGamesServices : MonoBehaviour {
    private const string GAME_PREFS_CONNECTED = "Game_BalloonExplodes_Connected";
    void Start () {
        if(PlayerPrefs.GetString(GAME_PREFS_CONNECTED) == "True" && !GoogleGPGS.Instance().IsUserLoggedIn()){
            GoogleGPGS.Instance().Login();
            Debug.Log ("Authenticating on ini...");
        }

    }
   
}
