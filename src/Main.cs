/*
 * Runs the balloon-popping play scene. `Start` looks up the UI texts, builds the dialog from its
 * prefab and shows the intro message, and play begins only when its button is pressed. `Update`
 * tops up balloons, clouds and gifts and sends new taps or clicks to `DetectarGlobo`, which
 * raycasts, scores and calls `CheckNewLevel`. A level-up may pause play and run a second-by-second
 * countdown before an interstitial. Play resumes through `SetFadeOutNewLevel`, which is called
 * either here or by the ad listener once the ad closes. One dialog serves the intro, leave and
 * game-over prompts, and its button tells them apart by comparing the message text.
 */
using UnityEngine;
using System.Collections;
using System;

public class Main : MonoBehaviour
{
	//defin
	private const string  GAME_PREFS_SOUND         = "Game_BalloonExplodes_State_Sound";
	/// <summary>
	/// `PlayerPrefs` key read in `Start` into `ultimoRecord`. A missing key yields 0.
	/// </summary>
	private const string  GAME_PREFS_RECORD_YOU_POINTS         = "Game_BalloonExplodes_Record_you_points";
	private const int GAME_SAVE_KEY_LEVEL = 0;
	private const int GAME_SAVE_KEY_POINTS = 1;
	/// <summary>
	/// Values for the dialog Animator's `TypeDialog` integer. `Start` sets `MESSAGE_AND_BUTTON`.
	/// </summary>
	private const int INPUT_MESSAGE_AND_BUTTON = 1;
	private const int MESSAGE_AND_BUTTON = 2;
	private const int MESSAGE = 3;
	/// <summary>
	/// Used both as the level-up threshold on `Globals.puntos_temp` and as the divisor in
	/// `getCurrentLevel`.
	/// </summary>
	private const int POINTS_TO_NEW_LEVEL = 20;

	private XmlLector str;
	private int globosPerdidos = 0;
	/// <summary>
	/// Once `globosPerdidos` reaches this count, `Update` switches to game over. The intro message
	/// also quotes the number.
	/// </summary>
	private int maximoGlobosPerdidos = 50;
	/// <summary>
	/// Number of `Globo`-tagged objects `Update` keeps alive at once.
	/// </summary>
	private int cantidadGlobosInstanciar = 3;
	private int puntosParaRegalo = 1;

	public AudioClip explosion;
	public AudioClip grito;
	public AudioClip pedoRisa;
	public AudioClip botonClick;
	public AudioClip cash;
	private Font font;
	/// <summary>
	/// `Time.time` of the last cloud spawn.
	/// </summary>
	private float time = 0f;
	private bool mostrarVamos = false;
	private float timeIni = 0f;
	private float timeRegalo = 0f;
	/// <summary>
	/// Starts at 0, so the first gift can appear on the first eligible frame. After each spawn it
	/// becomes a new random whole number from 5 to 39 seconds.
	/// </summary>
	private float timeRegaloRandom=0f;
	public GameObject prefabGlobo;
	private Color[] colores;
	public GameObject explotar;
	public GameObject nube;
	private int toques;
	private int cantidadGlobos;
	private Globo globoScript;
	private bool gameOver;
	public AudioClip musica1;
	private bool iniciado;
	private int pointsRecord1 = -1;
	private int pointsRecord2 = -1;
	private int pointsRecord3 = -1;
	public GameObject prefabRegalo;
	private bool dibujarSorpresa;
	private Vector3 posRegalo;

	private int ultimoRecord = 0;
	private bool recordGuardado = false;
	private string nameRecord1;
	private string nameRecord2;
	private string nameRecord3;
	private string nameRecordTemp;
	private string textFromWWW;
	private bool mostrarCampoTexto;
	private string valores;
	private bool salirJuego;
	public Texture fondoDialogo;
	private int sizeButton=80;
	public AudioSource audioSourceMusic;
	private bool menu;

	//arrays
	public AudioClip[] sonidos;

	//var
	private bool leyendo;

	//reference
	private Dialog exitDialog;
	private bool testingInEditor = false;
	private Texture menu_texture;
	private Rect button_menu_rect;
	private GUISkin button_menu_skin;

	private UnityEngine.UI.Text score_text;
	private UnityEngine.UI.Text lost_score_text;
	private UnityEngine.UI.Text score_shadow_text;
	private UnityEngine.UI.Text lost_score_shadow_text;
	private UnityEngine.UI.Text level_shadow_text;
	private UnityEngine.UI.Text level_text;
	/// <summary>
	/// Displayed level. It starts at 1 and only `CheckNewLevel` increases it, one step per call.
	/// </summary>
	private int current_level = 1;

	public GameObject dialog_prefab;
	private GameObject dialog_panel;
	private UnityEngine.UI.InputField dialog_inputfield;
	private GameObject dialog;
	private UnityEngine.UI.Text dialog_inputfield_text;
	private UnityEngine.UI.Text dialog_message;
	private UnityEngine.UI.Text dialog_inputfield_holder;
	private UnityEngine.UI.Button dialog_positive_button;
	private bool showing_dialog;
	private Animator animator;

	//admob
	AdmobAdAgent admob;
	private bool mostrando_intersticial;
	private UnityEngine.UI.Text debug;

	private Animator panel_level_up;
	
	/// <summary>
	/// Order matters. `Globals.ResetVars` runs before the score text reads `Globals.puntos`, and
	/// `str` must be found before any `GetString` call.
	/// </summary>
	void Start ()
	{
		// Pre-fills the ad notice with the current countdown, then hides it until a level-up falls
		// due for an interstitial.
		GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
		GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
		GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().enabled = false;
		GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().enabled = false;

		panel_level_up = GameObject.Find ("Panel_level_up").GetComponent<Animator> ();

		Globals.ResetVars ();

		str = GameObject.Find ("Strings").GetComponent<XmlLector> ();
		score_text = GameObject.Find ("Score").GetComponent<UnityEngine.UI.Text> ();
		score_shadow_text = GameObject.Find ("Score_shadow").GetComponent<UnityEngine.UI.Text> ();
		lost_score_text = GameObject.Find ("Score_lost").GetComponent<UnityEngine.UI.Text> ();
		lost_score_shadow_text = GameObject.Find ("Score_lost_shadow").GetComponent<UnityEngine.UI.Text> ();

		level_text = GameObject.Find ("Level").GetComponent<UnityEngine.UI.Text> ();
		level_shadow_text = GameObject.Find ("Level_shadow").GetComponent<UnityEngine.UI.Text> ();

		score_text.text = str.GetString ("score") + ": " + Globals.puntos;
		lost_score_text.text = str.GetString ("lost_score") + ": " + globosPerdidos;

		score_shadow_text.text = score_text.text = str.GetString ("score") + ": " + Globals.puntos;
		lost_score_shadow_text.text = str.GetString ("lost_score") + ": " + globosPerdidos;

		ultimoRecord = PlayerPrefs.GetInt (GAME_PREFS_RECORD_YOU_POINTS, 0);
		
		nameRecordTemp = str.GetString ("your_name");

		colores = new Color[6];
		colores [0] = Color.blue;
		colores [1] = Color.red;
		colores [2] = Color.green;
		colores [3] = Color.white;
		colores [4] = Color.magenta;
		colores [5] = Color.yellow;

		testingInEditor = Application.platform.Equals (RuntimePlatform.WindowsEditor) || Application.platform.Equals (RuntimePlatform.OSXEditor);  

		//posicionamos el botón de menú en la esquina inferior izquierda
		button_menu_rect=new Rect(0, Screen.height - sizeButton - 100, sizeButton, sizeButton);

		// Instantiates a private copy of the dialog prefab. All later dialog lookups search inside
		// this copy.
		dialog = Instantiate (dialog_prefab, dialog_prefab.transform.position, dialog_prefab.transform.rotation) as GameObject;

		dialog_panel = Globals.GetChildByName (dialog.transform, "Panel").gameObject;
		animator = dialog_panel.GetComponent<Animator> ();
		dialog_message = Globals.GetChildByName (dialog_panel.transform, "Text").GetComponent<UnityEngine.UI.Text> ();
		// `OnClickInputButton` recognises the intro dialog by comparing against exactly this
		// string, so both must be built the same way.
		dialog_message.text = str.GetString ("losing") + " " + maximoGlobosPerdidos + " " + str.GetString ("balloons");
		dialog_inputfield = Globals.GetChildByName (dialog_panel.transform, "InputField").GetComponent<UnityEngine.UI.InputField> ();

		dialog_inputfield_holder = Globals.GetChildByName (dialog_inputfield.transform, "Placeholder").GetComponent<UnityEngine.UI.Text> ();
		dialog_inputfield_holder.text = str.GetString ("your_name");
		dialog_positive_button = Globals.GetChildByName (dialog_panel.transform, "Positive_button").GetComponent<UnityEngine.UI.Button> ();
		dialog_positive_button.onClick.AddListener (OnClickInputButton);

		// Shows the intro dialog. Balloon input and spawning wait until its button sets
		// `iniciado`.
		animator.SetInteger ("TypeDialog", MESSAGE_AND_BUTTON);
		animator.SetBool ("Show", true);

		// Started once here. The coroutine reschedules itself every second for the life of this
		// object.
		StartCoroutine (CountTimeInterstitial());
	}

	private int getCurrentLevel(int score){
		
		// Integer division: scores 0–19 give 0, and 45 gives 2.
		return score / POINTS_TO_NEW_LEVEL; 
	
	}

	/// <summary>
	/// Logs, then loads the `Start_Screen` scene. It stores no points.
	/// </summary>
	private void SaveYouPoints()
	{
			Debug.Log("Exitting to menu...");
			Application.LoadLevel("Start_Screen");

	}
	
	private void ScoreSubmitted(bool success)
	{
		if (!success)
		{
			Debug.LogWarning("Failed to submit score");
		}else{
			Debug.Log("submitted score succesfull");
		}
	}
	
	void OnDestroy(){}

	private void OnClickBackButton(){
		Debug.Log ("onclick back");
		OnMenuButton();
	}

	/// <summary>
	/// Dispatches on the dialog's current message text. The intro message hides the dialog, starts
	/// the music and begins play. The leave and game-over messages quit to the start screen. Any
	/// other text does nothing.
	/// </summary>
	private void OnClickInputButton(){

		if (dialog_message.text ==str.GetString("losing") + " " + maximoGlobosPerdidos + " " + str.GetString("balloons")) {
			animator.SetBool ("Show", false);
			audioSourceMusic.Play ();
			iniciado = true;
			Globals.mostre_intersticial = false;
		} else if (dialog_message.text == str.GetString ("leave")|| dialog_message.text == str.GetString ("gameover")) {
		
			DejarJuego ();
			
		}

	}

	private void Amenu(){
		Application.LoadLevel ("Menu");
	}
	
	void DejarJuego(){

			Debug.Log ("Entro en dejar juego");
			// Lifts the leave prompt's pause, which would otherwise stop the menu's clouds.
			Globals.pause = false;
			GetComponent<AudioSource> ().PlayOneShot (botonClick, 1f);
			SaveYouPoints ();
	}
	
	/// <summary>
	/// Returns the text between the first `a1` and the following `a2`. For example, `st` = "x[ab]y"
	/// with "[" and "]" gives "ab". If `a2` is absent, `Substring` throws
	/// `ArgumentOutOfRangeException`.
	/// </summary>
	private string SubStringCustom(string st, string a1, string a2){
		
		string resto = st.Substring (st.IndexOf(a1) + a1.Length); 
		return resto.Substring(0, resto.IndexOf (a2)); //Primer caracter de escape del ultimo
		
	}

	/// <summary>
	/// Menu and Escape keys are read every frame, even before play starts or after game over.
	/// Balloon input and spawning need play started, no quit and no game over.
	/// </summary>
	void Update ()  
	{
		if (!Globals.IsIPhone()) {
			if (Input.GetKeyDown (KeyCode.Menu)) {
				menu = !menu;
			}
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {		
			OnMenuButton ();
		}

		toques = Input.touchCount;
		// The `gameOver` guard makes this fire once. It reuses the dialog with the game-over text,
		// so its button leads to `DejarJuego`.
		if (globosPerdidos >= maximoGlobosPerdidos && !gameOver) {
			gameOver = true;
			animator.SetBool ("Show", true);
			dialog_message.text = str.GetString ("gameover");
		}
		if (!salirJuego && !gameOver && iniciado) {
		
			// The editor takes mouse clicks. Devices take only touches in the `Began` phase, so a
			// held finger pops one balloon, not one per frame.
			if (Globals.TestingInEditor ()) {
				if (Input.GetMouseButtonDown (0)) {
					DetectarGlobo (Input.mousePosition);				
				}
			
			} else {
				for (int i=0; i< toques; i++) {
					Touch t = Input.GetTouch (i);
					if (t.phase == TouchPhase.Began) { 
						DetectarGlobo (t.position);				
					}
			
				}
			}

	
			// Balloons are counted by tag every frame. Spawning stops while `Globals.pause` is
			// set, but touch detection still runs and `DetectarGlobo` checks the pause itself.
			cantidadGlobos = GameObject.FindGameObjectsWithTag ("Globo").Length;
			if (!Globals.pause) {
				if (cantidadGlobos < cantidadGlobosInstanciar) {
			
					// Spawns only the shortfall: with 1 balloon left, 2 are created. Each starts
					// 100 px below the screen, at a random x inset by the prefab's width and a
					// depth of 100–119.
					for (int i = cantidadGlobos; i < cantidadGlobosInstanciar; i++) {
						GameObject g = Instantiate (prefabGlobo, Camera.main.ScreenToWorldPoint (new Vector3 (UnityEngine.Random.Range (prefabGlobo.GetComponent<Renderer> ().bounds.size.x, Screen.width - prefabGlobo.GetComponent<Renderer> ().bounds.size.x - 10), -100, UnityEngine.Random.Range (100, 120))), prefabGlobo.transform.rotation) as GameObject;
					
					
						// The integer `Random.Range` excludes its maximum, so all six colours can
						// be picked.
						g.GetComponent<Renderer> ().materials [0].SetColor ("_Color", colores [UnityEngine.Random.Range (0, colores.Length)]);
					
						g=null;
				
					}
				}

				// At most one cloud per 5 seconds and never more than 3 at once. Each cloud enters
				// from left of the screen at a random height.
				if (Time.time - time > 5 && GameObject.FindGameObjectsWithTag ("Nube").Length < 3) {
					time = Time.time;
					GameObject g = Instantiate (nube, Camera.main.ScreenToWorldPoint (new Vector3 (-100, UnityEngine.Random.Range (0, Screen.height), UnityEngine.Random.Range (50, 100))), nube.transform.rotation) as GameObject;

					g.GetComponent<ParticleEmitter> ().maxSize = UnityEngine.Random.Range (10, 15);
					g=null;
				}
				// Only one gift may exist at a time. The wait before the next one is re-rolled
				// when this one spawns.
				if (Time.time - timeRegalo > timeRegaloRandom && GameObject.FindGameObjectsWithTag ("Regalo").Length < 1) {
					timeRegaloRandom = UnityEngine.Random.Range (5, 40);
					timeRegalo = Time.time;
					Instantiate (prefabRegalo, Camera.main.ScreenToWorldPoint (new Vector3 (UnityEngine.Random.Range (prefabRegalo.GetComponent<Renderer> ().bounds.size.x + 50, Screen.width - prefabRegalo.GetComponent<Renderer> ().bounds.size.x - 50), Screen.height, UnityEngine.Random.Range (20, 50))), prefabRegalo.transform.rotation);
				}

			
		}
	}

	}

	/// <summary>
	/// Handles at most one level per call. `puntos_temp` is reset to 0, not reduced, so with 18
	/// points plus a 5-point balloon, 23 gives one level and the extra 3 are dropped.
	/// </summary>
	void CheckNewLevel(){
		
		bool new_level = Globals.puntos_temp >= POINTS_TO_NEW_LEVEL;
		if (new_level) {
			
			Globals.puntos_temp = 0;
			current_level++;
			level_text.text = str.GetString ("level") + " " + current_level;
			level_shadow_text.text = str.GetString ("level") + " " + current_level;

			if (Globals.ad_enabled) {
				// `FadeOutNewLevel` repeats this same test to decide between running the ad
				// countdown and hiding the panel.
				if (Globals.lapsed_time_intersticial > Globals.interval_intersticial) {
					Globals.pause = true;

					GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().enabled = true;
					GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().enabled = true;
					GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
					GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
				}
			}
			panel_level_up.SetBool ("Show_new_level", true); //show panel level up
			//start coroutine to hide that panel level up
			StartCoroutine (FadeOutNewLevel ());
			// Every level-up adds 1 to the newbie achievement. Each higher achievement is
			// incremented again on every level-up past its threshold; for example, every level
			// from 6 on adds 10 to the intermediate one.
			if(GoogleGPGS.Instance().IsUserLoggedIn()){
					GoogleGPGS.Instance().IncrementAchievement("YOUR_ACHIEVEMENT_NEWBIE_ID",1); //newbie
				
				
					if(current_level>5)
						GoogleGPGS.Instance().IncrementAchievement("YOUR_ACHIEVEMENT_INTERMEDIATE_ID",10); //intermediate player

				
					if(current_level>15)
						GoogleGPGS.Instance().IncrementAchievement("YOUR_ACHIEVEMENT_PRO_ID",50); //pro player

			

					if(current_level>35)
						GoogleGPGS.Instance().IncrementAchievement("YOUR_ACHIEVEMENT_EXPERT_ID",80); //expert player

					if(current_level>50)
						GoogleGPGS.Instance().IncrementAchievement("YOUR_ACHIEVEMENT_MASTER_ID",100); //master player

			}
		} 
	}
	/// <summary>
	/// Called after the short panel delay when no ad is due, and by `AdmobAdListener` when an
	/// interstitial is dismissed. It restores `count_ad` for the next countdown.
	/// </summary>
	public void SetFadeOutNewLevel(){
		GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().enabled = false;
		GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().enabled = false;
		Globals.count_ad=Globals.total_count_ad;
		panel_level_up.SetBool ("Show_new_level", false);
		Globals.pause = false;
	}

	/// <summary>
	/// The ad decision is made once, when the coroutine starts. With an interstitial already
	/// showing it does nothing, and the panel stays until the listener's dismissal calls
	/// `SetFadeOutNewLevel`.
	/// </summary>
	IEnumerator FadeOutNewLevel () {
		bool show_interstitial = Globals.ad_enabled && Globals.lapsed_time_intersticial > Globals.interval_intersticial;
		yield return new WaitForSeconds (show_interstitial ? 0f : .7f);
		if(show_interstitial){
			if (!Globals.showing_intestitial) {
					StartCoroutine (ShowInterstitialDelay ());
			}
		}else{
			SetFadeOutNewLevel();
		}

	}

	/// <summary>
	/// Waits one second per step, lowering `count_ad` and refreshing the notice text. When the
	/// count reaches 0 it shows the ad. With `count_ad` at 3, the ad appears after about 4 seconds:
	/// three decrements plus a final tick.
	/// </summary>
	IEnumerator ShowInterstitialDelay(){
		yield return new WaitForSeconds (1f);
		if (Globals.count_ad > 0) {
			Globals.count_ad--;
			GameObject.Find ("Ad_advice_shadow").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
			GameObject.Find ("Ad_advice").GetComponent<UnityEngine.UI.Text> ().text = "Please Enjoy this ad, only will ve a moment... " + Globals.count_ad;
			StartCoroutine(ShowInterstitialDelay());
		} else {
			
			AdmobAd.Instance().ShowInterstitialAd ();
		}
	}

	/// <summary>
	/// Adds one to the interval counter per second, but only while play is unpaused and no
	/// interstitial is on screen. The ad listener resets the counter to 0 after each dismissal.
	/// </summary>
	IEnumerator CountTimeInterstitial(){
		yield return new WaitForSeconds (1f);
		if (!Globals.pause) {
			if (!Globals.showing_intestitial) {
				Globals.lapsed_time_intersticial++;
			}
		}
		StartCoroutine (CountTimeInterstitial ());
	}

	/// <summary>
	/// Does nothing unless the user is signed in. The int is stored as the 4 bytes from
	/// `BitConverter`, in machine byte order, and converted back only for the log line.
	/// </summary>
	private void SaveData(int key, int data){
		
		if (GoogleGPGS.Instance ().IsUserLoggedIn ()) {
			byte[] bytes = System.BitConverter.GetBytes (data);
			int rec=System.BitConverter.ToInt32(bytes, 0);
			Debug.Log ("Saving data... " + data + " con tamaño byte " + bytes.Length+" reconverter is "+rec);
			GoogleGPGS.Instance ().SaveDataToCloud (key, bytes,true);
		}
		
	}
	
	void ShowDelayDialog(){		
			animator.SetBool ("Show", true);		
	}

	public void ReproducirBotonClick(){
		GetComponent<AudioSource> ().PlayOneShot (botonClick, 0.6f);
	}
	
	/// <summary>
	/// Ignored after game over. If the dialog is showing the leave prompt, this closes it and
	/// unpauses. If the dialog is showing other text, such as the intro, nothing happens. Otherwise
	/// it opens the leave prompt and pauses.
	/// </summary>
	void OnMenuButton () {
		if (!gameOver) {
			if (animator.GetBool ("Show")) {		//Hide dialog				
				if (dialog_message.text == str.GetString ("leave")) {					
					animator.SetBool ("Show", false);	
					Globals.pause = false;
				}
			} else {
				dialog_message.text = str.GetString ("leave");
				animator.SetBool ("Show", true);	
				Globals.pause = true;
			
			}
		}
	}
	
	
	/// <summary>
	/// The count always increases. The two labels are only refreshed once `Start` has found them.
	/// </summary>
	public void AddLostBalloon(){
		globosPerdidos++;
		if (lost_score_text && lost_score_shadow_text) {
			lost_score_text.text = str.GetString("lost_score")+": "+globosPerdidos;
			lost_score_shadow_text.text = str.GetString("lost_score")+": "+globosPerdidos;
		}
	}
	
	/// <summary>
	/// Does nothing while paused. Only the first object hit by the ray is handled, and its tag
	/// selects balloon, pet or gift behaviour.
	/// </summary>
	private void DetectarGlobo(Vector3 pos){
		if(!Globals.pause){
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(pos);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform.tag == "Globo") {
					globoScript = hit.transform.GetComponent<Globo> ();

					Globals.puntos += globoScript.punto;					
					Globals.puntos_temp += globoScript.punto;
					CheckNewLevel();
					
					score_text.text = str.GetString("score")+": "+Globals.puntos;
					score_shadow_text.text = str.GetString("score")+": "+Globals.puntos;
					GetComponent<AudioSource>().PlayOneShot(explosion, 0.7f);
				
					Instantiate (explotar, new Vector3 (hit.transform.GetComponent<Renderer> ().bounds.center.x, hit.transform.GetComponent<Renderer> ().bounds.max.y-5, hit.transform.GetComponent<Renderer> ().bounds.center.z), explotar.transform.rotation);
					// The first child is detached before the balloon is destroyed, so it survives
					// to play its falling animation. `DestroyImmediate` removes the balloon at
					// once, so the same frame's `Globo` count in `Update` already sees one fewer.
					Transform marciano = hit.transform.GetChild(0);
					marciano.GetComponent<Animator> ().SetBool ("Cayendo",true);
					GetComponent<AudioSource>().PlayOneShot(grito, 0.5f);
					marciano.parent = null;
					globoScript.pulsado=true;
					DestroyImmediate (hit.transform.gameObject);
					marciano=null;
				} else if (hit.transform.tag == "Mascota") {
				
					// Picks one of the first four clips, so `sonidos` needs at least four entries.
					GetComponent<AudioSource> ().PlayOneShot (sonidos [UnityEngine.Random.Range (0, 4)], 0.5f);
				
				} else if (hit.transform.tag == "Regalo") {
				
					DestruirRegaloFuera regalo = hit.transform.GetComponent<DestruirRegaloFuera> ();
					posRegalo = Camera.main.WorldToScreenPoint(hit.transform.position);
					int puntaje = regalo.puntoRegalo;
					// The gift's text is detached so it stays visible after the gift object is
					// destroyed below.
					regalo.GetText().parent=null;
					regalo.SetVisibleText();
					regalo=null;
					if (puntaje < 0) {
						
						int perdida=Mathf.Abs(puntaje);
						// The total is clamped at zero. With 3 points, a -5 gift leaves 0.
						Globals.puntos = perdida>=Globals.puntos ? 0: (Globals.puntos-perdida);
						score_text.text = str.GetString("score")+": "+Globals.puntos;
						score_shadow_text.text = str.GetString("score")+": "+Globals.puntos;
					} else {
						
						
						Globals.puntos += Mathf.Abs (puntaje);
						score_text.text = str.GetString("score") + ": " + Globals.puntos;
						score_shadow_text.text = str.GetString("score") + ": " + Globals.puntos;
					}


					// The raw signed value goes into `puntos_temp`, so a negative gift can push it
					// below zero and delay the next level. For example, 2 + (-5) gives -3.
					Globals.puntos_temp += puntaje;
					CheckNewLevel();
					Destroy (hit.transform.gameObject);
					GetComponent<AudioSource> ().PlayOneShot (cash, 1f);
				}
			}
		}
	}

	[RPC]
	void Test() {
	}

	public bool IsExittingGame(){
		return salirJuego;
	}

	public bool IsInGameOver(){


		return gameOver;
	}
}
