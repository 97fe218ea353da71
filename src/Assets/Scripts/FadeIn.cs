/*
 * Component with no behaviour; its only members are an empty constructor and an empty Main.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class FadeIn : UnityEngine.MonoBehaviour {

    public FadeIn() {
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
