using UnityEngine;

public class DestruirMarcianoFuera : MonoBehaviour {
	private Main main;
	private GameObject paraguas;
	public AudioClip paraguasSound;
	Material[] materiales;

	float time=-1;
	// Use this for initialization
	void Start () {
		main= GameObject.Find("Script").GetComponent<Main>();
		Color[] colores = new Color[6];
		colores [0] = Color.blue;
		colores [1] = Color.red;
		colores [2] = Color.green;
		colores [3] = Color.magenta;
		colores [4] = Color.yellow;
		Material material = getMaterialByName ("Cuerpo", gameObject);
		// Picks one of the five colours set above; index 5 is never set.
		material.SetColor("_Color",colores[Random.Range(0,5)]);

		paraguas = transform.Find("Paraguas").gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		if(Application.loadedLevelName == "Level1"){
			if(!main.IsExittingGame()&&!Globals.pause&&!main.IsInGameOver())
			{
				SetMovement();
			}
		}
		else
		{
			SetMovement();
		}

	}

	private void SetMovement()
	{
		// The figure falls only once it has no parent.
		if(transform.parent == null)
		{
			// Remembers the first frame the figure falls freely; the umbrella opens half a second
			// after it.
			if(time==-1)
				time=Time.time;
			
			if(Time.time-time>0.5f&&!paraguas.activeInHierarchy)//hizo lo del paraguas
			{
				paraguas.SetActive(true);
				GetComponent<AudioSource>().PlayOneShot(paraguasSound,1f);
				transform.GetComponent<Animator>().SetBool("Cayendo", false);
			}
			
			// Moves a fixed amount each frame rather than per second, so the fall speed depends on
			// the frame rate; the open umbrella halves it.
			transform.Translate(0,paraguas.activeInHierarchy?-0.5f:-1,0);//si tiene el paraguas abierto se le reduce la velocidad
		}
	}

	Material getMaterialByName(string nameMaterial,GameObject go){
		Material[] materiales = go.GetComponent<Renderer>().materials;
		for (int i = 0; i < materiales.Length; i++) {
			if(materiales[i].name.StartsWith(nameMaterial))
			{
				return materiales[i];
			}
		}

		// When no material name matches, the first material is used.
		return materiales[0];
	}

	void OnBecameInvisible() {
		DestroyObject(gameObject);
	}
}
