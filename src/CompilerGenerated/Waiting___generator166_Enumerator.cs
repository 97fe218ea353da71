/*
 * Waits ten seconds of scaled time, then fades to black over half a second while loading
 * GameScore. The following step ends iteration.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class Waiting___generator166_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	public Waiting___generator166_Enumerator() {
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				LevelLoadFade.FadeAndLoadLevel("GameScore", Color.black, 0.5f);
				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		return Yield(1, new UnityEngine.WaitForSeconds(10));
	}
}
}
