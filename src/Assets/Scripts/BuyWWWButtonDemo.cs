/*
 * Clicking this object opens the purchase page in the system browser, with no other behaviour.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class BuyWWWButtonDemo : UnityEngine.MonoBehaviour {

    public BuyWWWButtonDemo() {
    }

    public virtual void OnMouseDown() {
        UnityEngine.Application.OpenURL("http://games.example/turret_buy.aspx");
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
