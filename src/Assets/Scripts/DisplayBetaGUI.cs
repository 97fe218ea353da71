/*
 * Decides once at Start whether the attached GUITexture is visible: shown when GameManager.DEMO is
 * set, hidden otherwise.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class DisplayBetaGUI : UnityEngine.MonoBehaviour {

    public DisplayBetaGUI() {
    }

    public virtual void Start() {
        if (global::GameManager.DEMO) {
            transform.guiTexture.enabled = true;
        }
        else {
            transform.guiTexture.enabled = false;
        }
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
