/*
 * Clicking this object fades the screen to black over 0.5 seconds and then loads the GameStart
 * level.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class BackToStart : UnityEngine.MonoBehaviour {

    public BackToStart() {
    }

    public virtual void OnMouseDown() {
        global::LevelLoadFade.FadeAndLoadLevel("GameStart", UnityEngine.Color.black, 0.5f);
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
