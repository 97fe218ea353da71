/*
 * Fades the screen to a texture or a solid colour and loads a level. It creates a "Fade"
 * GameObject carrying a GUITexture and this component, then invokes DoFade on it. The colour
 * overload builds a 1x1 texture, keeps it across level loads and tells DoFade to destroy it. The
 * texture overload passes false, leaving the texture with its caller.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public partial class LevelLoadFade : UnityEngine.MonoBehaviour {

    public LevelLoadFade() {
    }

    public static void FadeAndLoadLevel(object level, UnityEngine.Texture2D fadeTexture, float fadeLength) {
        // A null texture falls back to a white fade through the colour overload.
        if (fadeTexture == null) {
            FadeAndLoadLevel(level, UnityEngine.Color.white, fadeLength);
            return;
        }
        UnityEngine.GameObject go = (new UnityEngine.GameObject("Fade") );
        go.AddComponent(typeof(LevelLoadFade));
        go.AddComponent(typeof(UnityEngine.GUITexture));
        // GUITexture positions are in viewport space, so 0.5, 0.5 centres the fade. z 1000 draws
        // it above GUI elements with a lower z.
        go.transform.position = new UnityEngine.Vector3(0.5f, 0.5f, 1000);
        RuntimeServices.SetProperty(go.guiElement, "texture", fadeTexture);
        // DoFade is invoked by name as a MonoBehaviour method. destroyTexture is false because the
        // caller supplied the texture.
        UnityRuntimeServices.Invoke(go.GetComponent(typeof(LevelLoadFade)), "DoFade", new object[] {level, fadeLength, false}, typeof(UnityEngine.MonoBehaviour));
    }

    public static void FadeAndLoadLevel(object level, UnityEngine.Color color, float fadeLength) {
        UnityEngine.Texture2D fadeTexture = (new UnityEngine.Texture2D(1, 1) );
        fadeTexture.SetPixel(0, 0, color);
        fadeTexture.Apply();
        UnityEngine.GameObject go = (new UnityEngine.GameObject("Fade") );
        go.AddComponent(typeof(LevelLoadFade));
        go.AddComponent(typeof(UnityEngine.GUITexture));
        go.transform.position = new UnityEngine.Vector3(0.5f, 0.5f, 1000);
        RuntimeServices.SetProperty(go.guiElement, "texture", fadeTexture);
        // Keeps the generated texture through the level change. The true passed to DoFade marks it
        // for destruction there.
        UnityEngine.Object.DontDestroyOnLoad(fadeTexture);
        UnityRuntimeServices.Invoke(go.GetComponent(typeof(LevelLoadFade)), "DoFade", new object[] {level, fadeLength, true}, typeof(UnityEngine.MonoBehaviour));
    }

    /// <summary>
    /// Returns the enumerator that carries the level, fade length, texture ownership flag and this
    /// component.
    /// </summary>
    public virtual System.Collections.IEnumerator DoFade(object level, float fadeLength, bool destroyTexture) {
        return new global::CompilerGenerated.DoFade___generator131_Enumerator(level, fadeLength, destroyTexture, this);
    }

    public virtual void Main() {
    }
}
#pragma warning restore 109
