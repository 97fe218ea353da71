/*
 * Keeps one persistent component that plays menu or game music. Each track gets a freshly created
 * GameObject carrying its own AudioSource. Start begins the menu track. Each Play method
 * overwrites goHolder, so StopAudio destroys only the most recently created holder. Main fills the
 * static iAudioPlayer by searching the scene, and quitting clears it.
 */
#pragma warning disable 109
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class AudioPlayerSetup : UnityEngine.MonoBehaviour {

    public static AudioPlayerSetup iAudioPlayer;

    /// <summary>
    /// Only the latest holder is referenced. An earlier holder that was not stopped first keeps
    /// playing and can no longer be reached from here.
    /// </summary>
    private UnityEngine.GameObject goHolder;

    public UnityEngine.AudioClip GameAudio;

    public UnityEngine.AudioClip MenuAudio;

    public AudioPlayerSetup() {
    }

    public virtual void OnApplicationQuit() {
        iAudioPlayer = null;
    }

    public virtual void Awake() {
        // Keeps this object across level loads, so the music and its holder reference survive
        // scene changes.
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public virtual void Start() {
        PlayMenuAudio();
    }

    public virtual void PlayGameAudio() {
        UnityEngine.GameObject audioHolder = (new UnityEngine.GameObject("GameAudio") );
        audioHolder.AddComponent("AudioSource");
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).clip = GameAudio;
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).ignoreListenerVolume = true;
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).Play();
        goHolder = audioHolder;
    }

    public virtual void PlayMenuAudio() {
        UnityEngine.GameObject audioHolder = (new UnityEngine.GameObject("MenuAudio") );
        audioHolder.AddComponent("AudioSource");
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).clip = MenuAudio;
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).ignoreListenerVolume = true;
        ((UnityEngine.AudioSource)(audioHolder).GetComponent(typeof(UnityEngine.AudioSource)) ).Play();
        goHolder = audioHolder;
    }

    public virtual void StopAudio() {
        UnityEngine.Object.Destroy(goHolder);
    }

    public virtual void Main() {
        iAudioPlayer = ((AudioPlayerSetup)(UnityEngine.Object.FindObjectOfType(typeof(AudioPlayerSetup))) );
    }
}
#pragma warning restore 109
