/*
 * Runs a screen fade around a level load, one step per MoveNext. The first call keeps self's
 * object alive across loads and sets alpha and the shared time counter to zero. FadeIn then raises
 * alpha each frame until time reaches fadeLength. State 2 loads level, resets time, and FadeOut
 * lowers alpha back to zero. State 4 destroys the object and, if destroyTexture is set, the
 * guiElement texture. The state number passed to each Yield decides which phase the next call
 * resumes.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class DoFade___generator131_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected float time;

	protected object level;

	protected float fadeLength;

	protected bool destroyTexture;

	protected LevelLoadFade self;

	public DoFade___generator131_Enumerator(object level, float fadeLength, bool destroyTexture, LevelLoadFade self_) {
		this.level = level;
		this.fadeLength = fadeLength;
		this.destroyTexture = destroyTexture;
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				return FadeIn();
			case 2:
				UnityRuntimeServices.Invoke(typeof(UnityEngine.Application), "LoadLevel", new object[ ] { level }, typeof(MonoBehaviour));

				// Without this reset, FadeOut would find time already at fadeLength and set alpha
				// straight to 0.
				time = 0f;
				return FadeOut();
			case 3:
				return FadeOut();
			case 4:
				UnityEngine.Object.Destroy(self.gameObject);
				if (destroyTexture) {
					UnityEngine.Object.Destroy((UnityEngine.Object)UnityRuntimeServices.ImplicitCast(RuntimeServices.GetProperty(self.guiElement, "texture"), typeof(UnityEngine.Object)));
				}

				Yield(5, null);
				return false;
			case 5:
				return false;
		}

		UnityEngine.Object.DontDestroyOnLoad(self.gameObject);
		SetAlpha(0f);
		time = 0f;
		return FadeIn();
	}

	private bool FadeIn() {
		// With fadeLength 0.5 and 0.1 s frames, alpha steps 0.2, 0.4, and so on. Once time is no
		// longer below 0.5, alpha is set to exactly 1 and state 2 follows. A fadeLength of 0 skips
		// the ramp entirely.
		if (time < fadeLength) {
			time += UnityEngine.Time.deltaTime;
			SetAlpha(UnityEngine.Mathf.InverseLerp(0f, fadeLength, time));
			return Yield(1, null);
		}

		SetAlpha(1f);
		return Yield(2, null);
	}

	private bool FadeOut() {
		if (time < fadeLength) {
			time += UnityEngine.Time.deltaTime;
			// Swapping the InverseLerp bounds maps time 0 to alpha 1 and fadeLength to alpha 0, so
			// alpha falls as time grows.
			SetAlpha(UnityEngine.Mathf.InverseLerp(fadeLength, 0f, time));
			return Yield(3, null);
		}

		SetAlpha(0f);
		return Yield(4, null);
	}

	private void SetAlpha(float alpha) {
		// The color is fetched and its a member changed. It is then written back to guiElement's
		// color member through PropagateValueTypeChanges.
		object color = RuntimeServices.GetProperty(self.guiElement, "color");
		RuntimeServices.SetProperty(color, "a", alpha);
		UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(self.guiElement, "color", color)});
	}
}
}
