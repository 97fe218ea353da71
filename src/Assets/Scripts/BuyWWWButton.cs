/*
 * Opens the purchase page when clicked. It shows one of two texture pairs depending on
 * GameManager.DEMO: the Demo textures in demo mode and the plain ones otherwise. Start sets the
 * normal texture, OnMouseEnter sets the over texture and OnMouseExit restores the normal one.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class BuyWWWButton : UnityEngine.MonoBehaviour {

    public UnityEngine.Texture2D overStart;

    public UnityEngine.Texture2D normalStart;

    public UnityEngine.Texture2D overStartDemo;

    public UnityEngine.Texture2D normalStartDemo;

    public BuyWWWButton() {
    }

    public virtual void OnMouseDown() {
        // Opens the page in the system browser, the same way in demo and full mode.
        UnityEngine.Application.OpenURL("http://games.example/turret_buy.aspx");
    }

    public virtual void Start() {
        if (global::GameManager.DEMO) {
            RuntimeServices.SetProperty(guiElement, "texture", normalStartDemo);
        }
        else {
            RuntimeServices.SetProperty(guiElement, "texture", normalStart);
        }
    }

    public virtual void OnMouseEnter() {
        if (global::GameManager.DEMO) {
            RuntimeServices.SetProperty(guiElement, "texture", overStartDemo);
        }
        else {
            RuntimeServices.SetProperty(guiElement, "texture", overStart);
        }
    }

    public virtual void OnMouseExit() {
        if (global::GameManager.DEMO) {
            RuntimeServices.SetProperty(guiElement, "texture", normalStartDemo);
        }
        else {
            RuntimeServices.SetProperty(guiElement, "texture", normalStart);
        }
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
