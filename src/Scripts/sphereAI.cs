/*
 * Spins its object about its own up axis at 30 degrees per second, and destroys it when
 * destroy_sphere is called.
 */
using UnityEngine;
using System;

[Serializable]
public class sphereAI : MonoBehaviour
{
    public sphereAI()
    {
    }

    public virtual void destroy_sphere()
    {
        Destroy(base.gameObject);
    }

    public virtual void Update()
    {
        base.transform.Rotate(Vector3.up*Time.deltaTime*30);
    }

    public virtual void Main()
    {
    }
}
