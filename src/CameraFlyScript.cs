/*
 * Each frame moves the object along its own forward axis at Speed units per second.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CameraFlyScript : MonoBehaviour
{
    public int Speed;
    public CameraFlyScript() => Speed = 2;
    public virtual void Update() => transform.Translate(Vector3.forward * Time.deltaTime * Speed);
}
