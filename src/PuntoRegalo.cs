/*
 * Each frame clears the object's rotation and lowers it along world y.
 */
using System;
using UnityEngine;

[Serializable]
public partial class PuntoRegalo : MonoBehaviour
{
    public Quaternion rotation;
    public virtual void Start() => rotation = transform.rotation;
    public virtual void Update()
    {
        transform.rotation = Quaternion.EulerAngles(0, 0, 0);
        // Falls 15 units per second: at 0.02 s per frame, y drops 0.3.
        float newY = transform.position.y - Time.deltaTime * 15;
        Vector3 position = transform.position;
        position.y = newY;
        transform.position = position;
    }
}
