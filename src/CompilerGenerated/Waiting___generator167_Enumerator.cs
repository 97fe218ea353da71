/*
 * Waits five seconds of scaled time, then calls Application.Quit. The following step ends
 * iteration.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class Waiting___generator167_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	public Waiting___generator167_Enumerator() {
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				UnityEngine.Application.Quit();
				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		return Yield(1, new UnityEngine.WaitForSeconds(5));
	}
}
}
