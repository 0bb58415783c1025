using UnityEngine;

/// <summary>
/// Moves the object upward at 30 units per second.
/// </summary>
public class Translate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Movement stops while Globals.pause is set.
		if(!Globals.pause){
		transform.Translate(Vector3.up* Time.deltaTime*30);
		}
	}
        
}
