/*
 * Fills the attached GUIText at Start with the stored "Player's Name" preference in the full game.
 * It uses an empty string in demo mode or when no name is stored.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class TypingInName : UnityEngine.MonoBehaviour {

    public TypingInName() {
    }

    public virtual void Start() {
        if (!global::GameManager.DEMO) {
            if (UnityEngine.PlayerPrefs.GetString("Player's Name") != "") {
                guiText.text = UnityEngine.PlayerPrefs.GetString("Player's Name");
            }
            else {
                guiText.text = "";
            }
        }
        else {
            guiText.text = "";
        }
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
