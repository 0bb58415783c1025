using System;
using UnityEngine;

[Serializable]
public class Translate : MonoBehaviour
{
    public virtual void Start()
    {
    }
    /// <summary>
    /// Rises 30 units per second along the object's own up axis.
    /// </summary>
    public virtual void Update() => transform.Translate(Vector3.up * Time.deltaTime * 30);
}
