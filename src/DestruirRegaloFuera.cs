/*
 * Drives a falling gift that shows a random point value on its child text, moves down half a unit
 * and rotates each frame, and destroys itself when it leaves the camera view. In Level1 the motion
 * halts while Main reports exit or game over, or while the global pause is set.
 */
using UnityEngine;

public class DestruirRegaloFuera : MonoBehaviour {
	Main main;
	private int[] regalo ;
	private Vector3 rotacion;
	public int puntoRegalo;
    private TextMesh punto_text;
	// Use this for initialization
	void Start () {
		main= GameObject.Find("Script").GetComponent<Main>();
		regalo= new int[6];
		regalo[0]=5;
		regalo[1]=10;
		regalo[2]=15;
		regalo[3]=20;
		regalo[4]=25;
		regalo[5]=30;
	    punto_text = Globals.GetChildByName(transform,"Puntos").GetComponent<TextMesh>();

		rotacion= new Vector3(Random.Range(-1,1),Random.Range(-1,1),Random.Range(-1,1));
		// Integer Random.Range excludes the max, so any of the six entries can be picked. All of
		// them are positive, so the label is always green with a plus sign, e.g. "+15".
		puntoRegalo = regalo[Random.Range(0,regalo.Length)];
        punto_text.text = puntoRegalo>0?"+"+puntoRegalo:""+puntoRegalo;
        punto_text.color = puntoRegalo > 0 ? Color.green : Color.red;

	}
	
	// Update is called once per frame
	void Update () {

		if(Application.loadedLevelName == "Level1"){
			if(!main.IsExittingGame()&&!Globals.pause&&!main.IsInGameOver())
			{
				float y = transform.position.y-0.5f;
				transform.position= new Vector3( transform.position.x,y, transform.position.z);
				transform.Rotate(rotacion);
				
				
			}
		}
		else
		{
			float y = transform.position.y-0.5f;
			transform.position= new Vector3( transform.position.x,y, transform.position.z);

			transform.Rotate(rotacion);

		}

	}

    public Transform GetText() {
        return punto_text.transform;
    }

    public void SetVisibleText() {
       
        punto_text.gameObject.SetActive(true);
    }

	void OnBecameInvisible() {
		DestroyObject(gameObject);
	}
}
