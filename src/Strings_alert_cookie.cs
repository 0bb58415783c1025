using UnityEngine;

/// <summary>
/// Holds no logic; only the empty Unity callbacks.
/// </summary>
public class Strings_alert_cookie : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
