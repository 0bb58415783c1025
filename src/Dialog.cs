/*
 * Draws an immediate-mode GUI dialog with a message and two buttons while show is set. The button
 * flags are recomputed on every OnGUI pass, so IsOkPressed and IsCancelPressed report true only
 * during the pass in which the click landed. Start looks for a Strings object, and if it is
 * absent, Update logs an error every frame.
 */
using UnityEngine;

public class Dialog : MonoBehaviour {
	private bool okPressed, cancelPressed;
	private string positiveString = "Ok";
	private string negativeString  = "Cancel";
	private string mensaje;
	private bool show;
	
	private XmlLector str;
	private Texture fondoDialogo;
	private GUISkin dialogSkin;
	private GUISkin menuBotonSkin;
	private AudioClip botonClick;
	private bool error;
	
	void Start () 
	{
		GameObject obj = GameObject.Find ("Strings");
		if (obj != null) {
			str = GameObject.Find ("Strings").GetComponent<XmlLector> ();
		} else {
			error=true;
		}
	}

	void Update () 
	{
		if (error) {
			Debug.LogError("¡¡AGREGA LAS TRADUCCIONES!!");
		}
	}
	
	void OnGUI()
	{
		if (show) {

			GUI.skin=dialogSkin;
				// Centres a 290x120 box; on an 800x600 screen it spans x 255 to 545 and y 240 to
				// 360.
				GUI.DrawTexture(new Rect(Screen.width/2-145,Screen.height/2-60,290f,120f), fondoDialogo);
				GUI.Label(new Rect(Screen.width/2-145,Screen.height/2-50,290f,120f), mensaje);
			GUI.skin=menuBotonSkin;
			// An empty label falls back to the default text, so SetPositiveButton("") still shows
			// Ok.
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,70f,50f), positiveString!=string.Empty?positiveString:"Ok"))
			{
						
				okPressed=true;
				GetComponent<AudioSource>().PlayOneShot(botonClick,1f);
			}
			else
				okPressed=false;
			
			if(GUI.Button(new Rect(Screen.width/2-25,Screen.height/2,130f,50f), negativeString!=string.Empty?negativeString:"Cancel"))
			{
               	GetComponent<AudioSource>().PlayOneShot(botonClick,1f);
				cancelPressed=true;
			}
			else
				cancelPressed=false;
		}
	}
	
	
	
	bool IsOkPressed(){
		
		return okPressed;
	}
	bool IsCancelPressed(){
		return cancelPressed;
	}
	
	void SetPositiveButton(string str){
		positiveString=str;
	}
	
	void SetNegativeButton(string str){
		negativeString=str;
	}
	
	void SetMessage(string str){
		mensaje=str;
	}
	
	void Show(bool result){
		show=result;
	}
}
