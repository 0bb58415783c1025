/*
 * Runs the title menu. At start it requests an interstitial ad, loads localized labels from the
 * XmlLector on the "Strings" object, reads the saved sound setting and wires the buttons. Play
 * loads Level1, sign-in toggles the Play Games session, highscore opens the ranking leaderboard,
 * and exit submits Globals.puntos before quitting. The sound flag is shared by the handlers and
 * Update, which mutes or unmutes the menu music each frame to match it. Update also spawns clouds,
 * and FixedUpdate refreshes the sign-in label and highscore button from the login state.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Scripts;

public class Start_Screen : MonoBehaviour {
    private XmlLector str;
    GUISkin guiSkin;

    public Texture fondo;
    public AudioClip botonClick;
    public AudioSource musicaMenu;

    private const string GAME_PREFS_CONNECTED = "Game_BalloonExplodes_Connected";
   
    private static string GAME_PREFS_SOUND = "Game_BalloonExplodes_State_Sound";
    private static string GAME_PREFS_RECORD_YOU_POINTS = "Game_BalloonExplodes_Record_you_points";
    private string sound_on;
    private string sound_off;
    private string sound_temp;
    private bool sound;
    public GameObject nube;
    private DestruirNubeFuera scriptNube;

    private float time;
    private string valores;


    private bool salirJuego=false;
    private bool pause;

    public Button button_play;
    public Text button_play_text;

    public Button button_sign_in;
    public Text button_sign_in_text;

    public Button button_sound;
    public Text button_sound_text;

    public Button button_highscore;
    public Text button_highscore_text;

    public Button button_exit;
    public Text button_exit_text;

    void Start() {
        AdmobAd.Instance().LoadInterstitialAd(true);
        // This must run before any GetString call below; if the "Strings" object is not found,
        // Find returns null and this line throws.
        str = GameObject.Find("Strings").GetComponent<XmlLector>();
        sound_on = str.GetString("sound_on");
        sound_off = str.GetString("sound_off");
        // It uses the same key and "True" default as the in-game Sound toggle, so both screens
        // share one setting.
        sound = (PlayerPrefs.GetString(GAME_PREFS_SOUND,"True")=="True")? true:false;

        sound_temp = sound ? sound_on : sound_off;

        time = Time.time;
        musicaMenu.Play();
        if (Globals.IsIPhone())
        {
            button_exit.gameObject.SetActive(false);
        }

        button_play.onClick.AddListener(() => OnPlayButton());
        button_sign_in.onClick.AddListener(() => OnSignInOut());
        button_sound.onClick.AddListener(()=>OnSoundButton());
        button_highscore.onClick.AddListener(()=>OnHighscoreButton());
        button_exit.onClick.AddListener(()=>OnExitButton());

        
        button_play_text.text = str.GetString("play");
        button_sound_text.text = sound ? sound_on: sound_off;
        button_highscore_text.text = str.GetString("highscore");
        button_exit_text.text = str.GetString("exit");
    }

    
    //Botón cuando se da a jugar
    void OnPlayButton(){
        if(sound){
            GetComponent<AudioSource>().PlayOneShot(botonClick, 1.0f);
        }
        Application.LoadLevel("Level1");
    }
    void OnSignInOut () {
        if (sound) {
            GetComponent<AudioSource>().PlayOneShot(botonClick, 1.0f);
        }
        // Stores the state this click is heading for, read before Login or Logout runs: when
        // logged out it writes "True", so PlayGamesServices logs in again on the next start.
        PlayerPrefs.SetString (GAME_PREFS_CONNECTED, "" + !GoogleGPGS.Instance().IsUserLoggedIn());
        if (!GoogleGPGS.Instance().IsUserLoggedIn()) {
            Debug.Log ("Authenticating...");
            GoogleGPGS.Instance().Login();
        } else {
            Debug.Log ("Signed Out");
            GoogleGPGS.Instance().Logout();
        }
    }

    void OnSoundButton(){
        Debug.Log("on sound button");
        // The click sound plays only when turning sound on; turning it off stays silent.
        if(!sound){
                GetComponent<AudioSource>().PlayOneShot(botonClick, 1.0f);
        }
        if(sound_temp==sound_on){
            sound_temp = sound_off;
            button_sound_text.text = str.GetString("sound_off");
            sound = false;
            if (!musicaMenu.mute) {
                musicaMenu.mute = true;
            }
        }else{
            sound_temp = sound_on;
            button_sound_text.text = str.GetString("sound_on");
            sound = true;
            if (musicaMenu.mute) {
                musicaMenu.mute = false;
            }
            if (!musicaMenu.isPlaying) {
                musicaMenu.Play();
            }
        }
        PlayerPrefs.SetString(GAME_PREFS_SOUND, "" + sound);
        PlayerPrefs.Save(); 
    }
    void OnHighscoreButton(){
        if(sound){
            GetComponent<AudioSource>().PlayOneShot(botonClick, 1.0f);
        }
        
        if(GoogleGPGS.Instance().IsUserLoggedIn()){
            // Both calls are made only for a signed-in user; while logged out, FixedUpdate also
            // disables this button.
            GoogleGPGS.Instance ().ShowLeaderboard (GPGSIds.leaderboard_ranking_points);
            GoogleGPGS.Instance().LoadCurrentPlayerLeaderboardScore(GPGSIds.leaderboard_ranking_points, GoogleLeaderboardTimeSpan.AllTime, GoogleLeaderboardCollection.Social);
        }
    }
    void OnExitButton(){
        if(sound){
            GetComponent<AudioSource>().PlayOneShot(botonClick, 1.0f);
        }
        
        PlayerPrefs.Save();
        // Pushes Globals.puntos to the ranking leaderboard only when signed in; the prefs are
        // saved first either way.
        if(GoogleGPGS.Instance().IsUserLoggedIn())
            GoogleGPGS.Instance().SubmitScore(GPGSIds.leaderboard_ranking_points, Globals.puntos);
        Application.Quit();
    }
    /// <summary>
    /// Returns the text between the first a1 and the next a2 after it: with st "x[ab]y", a1 "[" and
    /// a2 "]", resto is "ab]y" and the result is "ab". A missing a2 gives IndexOf -1 and Substring
    /// throws.
    /// </summary>
    string SubStringCustom(string st, string a1,string a2){
        string resto = st.Substring(st.IndexOf(a1)+a1.Length);
        return resto.Substring(0, resto.IndexOf(a2));
    }
    void Update(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            OnExitButton();
        }
        // Every three seconds a cloud spawns at x -30; the integer Random.Range excludes its upper
        // bound, so the height is -5 to 4 and maxSize is 5 to 9.
        if(Time.time -time > 3){
            
            time = Time.time;
            GameObject nube_copia = Instantiate(nube, new Vector3(-30f, UnityEngine.Random.Range(-5,5) ,0f), nube.transform.rotation)as GameObject;
            nube_copia.GetComponent<ParticleEmitter>().maxSize = UnityEngine.Random.Range(5, 10);
        }
        //Control de sonido del juego
        if (!sound) {
            // It mutes rather than stops, so the clip keeps playing silently and unmuting resumes
            // it in place.
            if (musicaMenu.isPlaying) {
                musicaMenu.mute = true; 
            }
        }else{
            if(musicaMenu.mute){
                musicaMenu.mute = false;
            }
            
        }
    }

    /// <summary>
    /// Re-checks the login state each physics step, so the label and highscore button follow any
    /// sign-in or sign-out.
    /// </summary>
    void FixedUpdate () {
        if(GoogleGPGS.Instance().IsUserLoggedIn()){
            button_highscore.interactable = true;
            button_sign_in_text.text = str.GetString("connected");
        }else{
            button_highscore.interactable = false;
            button_sign_in_text.text = str.GetString("disconnected");
        }
        
    }
}
