using UnityEngine;

public class DestruirAlTerminar : MonoBehaviour {
	Main main;
	// Use this for initialization
	void Start () {
	 main= GameObject.Find("Script").GetComponent<Main>();
	}
	
	// Update is called once per frame
	void Update () {
		ParticleSystem ps = transform.GetComponent<ParticleSystem>();

		// Destroys the effect once the particle system stops, so the object must have a
		// ParticleSystem and must not be set to loop.
		if(ps.isStopped)
		{
			DestroyObject(gameObject);
		}
	}
}
