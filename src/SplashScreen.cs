/*
 * Watches balloonExplodes and, once its world height passes 70, loads the Start_Screen scene from
 * Update.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SplashScreen : MonoBehaviour
{
    public GameObject balloonExplodes;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (balloonExplodes.transform.position.y > 70)
            Application.LoadLevel("Start_Screen");
    }
}
