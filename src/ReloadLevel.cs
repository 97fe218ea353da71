/*
 * Clicking loads AlpineLevel only when the stored "Game State" preference equals "ready". Quitting
 * writes "quit" to the same key, so after a quit a click does nothing until something sets it back
 * to "ready".
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class ReloadLevel : UnityEngine.MonoBehaviour {

    public ReloadLevel() {
    }

    public virtual void OnMouseDown() {
        if (UnityEngine.PlayerPrefs.GetString("Game State") == "ready") {
            UnityEngine.Application.LoadLevel("AlpineLevel");
        }
    }

    public virtual void OnApplicationQuit() {
        UnityEngine.PlayerPrefs.SetString("Game State", "quit");
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
