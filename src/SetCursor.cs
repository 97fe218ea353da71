/*
 * Makes the mouse cursor visible on Awake, undoing the hidden cursor that Loading sets.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class SetCursor : UnityEngine.MonoBehaviour {

    public SetCursor() {
    }

    public virtual void Awake() {
        UnityEngine.Screen.showCursor = true;
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
