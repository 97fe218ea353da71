/*
 * Downloads text from the address returned by self.WhichScores() and displays it in the GUIText of
 * the object named PlayerStats. The first MoveNext finds the object, starts the request and yields
 * the WWW, so the caller resumes after completion.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class GettingStats___generator163_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected object playerStats;

	protected WWW highscoreURL;

	protected string scores;

	protected DisplayPlayerStats self;

	public GettingStats___generator163_Enumerator(DisplayPlayerStats self_) {
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				// On failure the text becomes a fixed message; on success the response is
				// unescaped before display. Either way, state 2 follows and iteration stops.
				if (highscoreURL.error != null) {
					((GameObject)playerStats).guiText.text = "Unable to connect to the server";
				}
				else {
					scores = highscoreURL.data;
					((GameObject)playerStats).guiText.text = WWW.UnEscapeURL(scores);
				}

				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		playerStats = null;
		playerStats = GameObject.Find("PlayerStats");
		highscoreURL = null;
		highscoreURL = new WWW(self.WhichScores());
		return Yield(1, highscoreURL);
	}
}
}
