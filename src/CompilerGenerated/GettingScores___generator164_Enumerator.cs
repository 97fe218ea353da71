/*
 * Starts a WWW request to a fixed address and yields it, so the next step runs once the request
 * completes. That step ends iteration without reading the response.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class GettingScores___generator164_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected WWW highscoreURL;

	public GettingScores___generator164_Enumerator() {
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		highscoreURL = null;
		highscoreURL = new WWW("http://games.example/turretwars/get_score.asp");
		return Yield(1, highscoreURL);
	}
}
}
