/*
 * Moves a balloon along its local Z axis at a speed drawn at spawn from a band that grows faster
 * as the global score rises. When the balloon leaves view without having been pressed, it reports
 * itself to Main as lost.
 */
using UnityEngine;

public class Globo : MonoBehaviour {
	   Main main;
	public float velocidad;
	public bool pulsado;
	public int punto = 1;

	private int puntosPorGloboPerdido=10;
	// Use this for initialization
	void Start () {
		main= GameObject.Find("Script").GetComponent<Main>();
		// Integer range excludes 5, so punto is 1 to 4.
		punto=Random.Range(1,5);
		if(Globals.puntos<500){
			velocidad=Random.Range(-1,-1.3f);
		}else if(Globals.puntos>=500&&Globals.puntos<5000){
			velocidad=Random.Range(-1.3f,-1.6f);
		}else if(Globals.puntos>=5000&&Globals.puntos<10000){
			velocidad=Random.Range(-1.6f,-1.8f);
		}else if(Globals.puntos>=10000&&Globals.puntos<20000){
			velocidad=Random.Range(-1.8f,-2.5f);
		}else if(Globals.puntos>=20000)
		{
			velocidad=Random.Range(-2.5f,-3f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "Level1"){
			if(!main.IsExittingGame()&&!Globals.pause&&!main.IsInGameOver())
			{

				// At 60 fps with velocidad -1.2, each frame moves about 0.9 units.
				transform.Translate(0,0,Time.deltaTime*45f*velocidad);
			}
		}
		else
		{
			transform.Translate(0,0,Time.deltaTime*45f*velocidad);
		}

	}

	void OnBecameInvisible() {
		if(!pulsado)
			main.AddLostBalloon();

		DestroyObject(gameObject);
	}

}
