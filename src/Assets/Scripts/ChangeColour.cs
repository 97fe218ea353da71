/*
 * Ping-pongs the attached GUIText's material colour between color1 and color2. Each frame it moves
 * timer by deltaTime times speed and reverses direction at 0 and 1.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class ChangeColour : UnityEngine.MonoBehaviour {

    private bool direction;

    private float timer;

    public UnityEngine.Color color1;

    public UnityEngine.Color color2;

    public float speed;

    public ChangeColour() {
        ___initializer();
    }

    public virtual void Update() {
        if (!direction) {
            timer += UnityEngine.Time.deltaTime * speed;
        }
        else {
            timer -= UnityEngine.Time.deltaTime * speed;
        }
        // timer can overshoot slightly past 1 or below 0 before the direction flips. Color.Lerp
        // clamps t to the range 0 to 1, so the colour stays between the two ends. With speed 1,
        // one sweep takes about a second.
        if (!(timer < 1)) {
            direction = true;
        }
        if (!(timer > 0)) {
            direction = false;
        }
        guiText.material.color = UnityEngine.Color.Lerp(color1, color2, timer);
    }

    public virtual void Main() {
    }

    internal void ___initializer() {
        direction = false;
        timer = 0;
        speed = 1;
    }
}
#pragma warning restore 109
