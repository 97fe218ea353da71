/*
 * Hides the cursor on Awake. On Start it fades to black over half a second into the level held in
 * GameManager.whichLevelHaveIPlayed.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class Loading : UnityEngine.MonoBehaviour {

    public Loading() {
    }

    public virtual void Awake() {
        UnityEngine.Screen.showCursor = false;
    }

    public virtual void Start() {
        global::LevelLoadFade.FadeAndLoadLevel(global::GameManager.whichLevelHaveIPlayed, UnityEngine.Color.black, 0.5f);
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
