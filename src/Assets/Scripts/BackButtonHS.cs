/*
 * Swaps between the normal and over textures as the mouse enters and leaves. A click fades to
 * black over half a second and loads the GameStart level through LevelLoadFade.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class BackButtonHS : UnityEngine.MonoBehaviour {

    public UnityEngine.Texture2D overStart;

    public UnityEngine.Texture2D normalStart;

    public BackButtonHS() {
    }

    public virtual void OnMouseDown() {
        global::LevelLoadFade.FadeAndLoadLevel("GameStart", UnityEngine.Color.black, 0.5f);
    }

    public virtual void OnMouseEnter() {
        RuntimeServices.SetProperty(guiElement, "texture", overStart);
    }

    public virtual void OnMouseExit() {
        RuntimeServices.SetProperty(guiElement, "texture", normalStart);
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
