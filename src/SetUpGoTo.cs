/*
 * Each frame, once GameManager.ready is true, loads HSChecking in the full game. In demo mode it
 * starts the GettingScores coroutine and loads Demo_Intro instead.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class SetUpGoTo : UnityEngine.MonoBehaviour {

    public SetUpGoTo() {
    }

    public virtual void Update() {
        if (global::GameManager.ready) {
            if (!global::GameManager.DEMO) {
                UnityEngine.Application.LoadLevel("HSChecking");
            }
            else {
                // The coroutine starts on this component just before Demo_Intro is requested. Both
                // calls repeat on every frame that runs while ready stays true.
                StartCoroutine_Auto(GettingScores());
                UnityEngine.Application.LoadLevel("Demo_Intro");
            }
        }
    }

    public virtual System.Collections.IEnumerator GettingScores() {
        return new global::CompilerGenerated.GettingScores___generator164_Enumerator();
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
