using UnityEngine;

public class DestruirNubeFuera : MonoBehaviour {

	// Use this for initialization
	private float velocidad=0.1f;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(!Globals.pause)
			transform.Translate(velocidad,0,0);
	}

    void OnBecameInvisible() {
        DestroyObject(gameObject);
    }
}
