/*
 * Keeps its GameObject across level loads from Awake, and destroys this component when the
 * application quits.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class DontDestroyGO : UnityEngine.MonoBehaviour {

    public DontDestroyGO() {
    }

    public virtual void Awake() {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public virtual void OnApplicationQuit() {
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
