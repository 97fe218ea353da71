/*
 * After waiting t seconds, loads level, hides the cursor and switches self from game audio to menu
 * audio. The first MoveNext only yields the wait. Every action happens in state 1, and state 2
 * ends iteration.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class Waiting___generator130_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected object t;

	protected object level;

	protected GameManager self;

	public Waiting___generator130_Enumerator(object t, object level, GameManager self_) {
		this.t = t;
		this.level = level;
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				// Level is untyped, so LoadLevel is invoked by name with the value passed as its
				// argument at run time.
				UnityRuntimeServices.Invoke(typeof(Application), "LoadLevel", new object[ ] { level }, typeof(MonoBehaviour));

				Screen.showCursor = false;
				self.StopGameAudio();
				self.PlayMenuAudio();
				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		return Yield(1, new UnityEngine.WaitForSeconds(RuntimeServices.UnboxSingle(t)));
	}
}
}
