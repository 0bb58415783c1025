/*
 * Destroys the whole GameObject once no camera renders it; Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyOnBecameInvisible : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnBecameInvisible() => UnityEngine.Object.DestroyObject(transform.gameObject);
}
