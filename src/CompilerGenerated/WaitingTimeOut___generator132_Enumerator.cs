/*
 * Waits t seconds, then fades to black over half a second while loading level, and hides the
 * cursor. The value in t is unboxed to a float with UnboxSingle only when the first MoveNext
 * creates the wait. The step after the load ends iteration.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class WaitingTimeOut___generator132_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected object t;

	protected object level;

	public WaitingTimeOut___generator132_Enumerator(object t, object level) {
		this.t = t;
		this.level = level;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				LevelLoadFade.FadeAndLoadLevel(level, Color.black, 0.5f);
				Screen.showCursor = false;
				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		return Yield(1, new UnityEngine.WaitForSeconds(RuntimeServices.UnboxSingle(t)));
	}
}
}
