/*
 * Drives an in-game sound toggle button. At start it reads the saved sound setting, applies it
 * through the global AudioListener volume, and flips it on each click. The button sprite follows
 * the state, and the setting is written to PlayerPrefs as "True" or "False" on every change and
 * again after each click. It finds a Main component on the object named "Script" to play the click
 * sound.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Sound : MonoBehaviour {
    bool sound;
    public Sprite sound_on_texture;
    public Sprite sound_off_texture;
    Sprite sound_temp_texture;
    bool menu = false;
    Main main;
    Rect button_sound_rect;
    bool iphone;
    bool wp8;
    private string sound_temp="SOUND_ON";
    private int s_button = 80;
    private static string GAME_PREFS_SOUND = "Game_BalloonExplodes_State_Sound";
    private static string sound_on = "SOUND_ON";
	private static string sound_off = "SOUND_OFF";
    
    public Button sound_button;
    
     void Awake () {
    	
    }
    
    // Use this for initialization
    void Start () {
        main = GameObject.Find("Script").GetComponent<Main>();
        
        // A missing key defaults to "True", so sound starts on; bool-to-string gives "True" or
        // "False", which matches this comparison.
        sound = (PlayerPrefs.GetString(GAME_PREFS_SOUND,"True")=="True")? true:false;
        sound_temp_texture = sound ? sound_on_texture : sound_off_texture;
        sound_button.image.overrideSprite = sound_temp_texture;
        
        ActivarDesactivarSonidos(sound);
        button_sound_rect = new Rect(Screen.width -s_button, 0, s_button, s_button);
        wp8 = Application.platform.Equals(RuntimePlatform.WP8Player);
        iphone = Application.platform.Equals(RuntimePlatform.IPhonePlayer);
       
        sound_button.onClick.AddListener(()=>OnClickSoundButton());
    }
    
    //Control del click
    void OnClickSoundButton(){
        main.ReproducirBotonClick();
        // The toggle runs first so that sound_temp_texture is refreshed before the next line puts
        // it on the button.
        ActivarDesactivarSonidos( (sound)? false : true );
        sound_button.image.overrideSprite = sound_temp_texture;
        PlayerPrefs.SetString(GAME_PREFS_SOUND, "" + sound);
        PlayerPrefs.Save();
    }
    
    // Update is called once per frame
    void Update () {
    	if (!iphone || !wp8){
	        if(Input.GetKeyDown(KeyCode.Menu)){
	            menu = !menu;
	        }
		}
    }
    
    //Funcion que se encaraga de ponerr sonido a la s canciones y a los efectos de sonido.
    void ActivarDesactivarSonidos(bool activar){
        sound = activar;
        sound_temp_texture = sound? sound_on_texture : sound_off_texture;
        
        // Setting the AudioListener volume silences or restores every source in the scene, music
        // and effects alike.
        AudioListener.volume= activar? 1: 0;//Controla el volumen del juego(SETTING)
        PlayerPrefs.SetString(GAME_PREFS_SOUND, "" + sound);
        PlayerPrefs.Save();
    }
    bool IsSoundOn(){
        return sound;
    }
    Rect GetButtonSoundRect(){
        return button_sound_rect;
    }
}
