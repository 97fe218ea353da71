/*
 * Downloads a score listing and shows it in the GUIText of the object named HighScores. The first
 * MoveNext looks that object up, starts a WWW request to self.WhichScores() and yields it, so
 * resumption waits for the download. State 1 shows either a fixed connection message or the
 * URL-unescaped response, and state 2 ends iteration.
 */
using System;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class GettingScores___generator162_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected object highScores;

	protected WWW highscoreURL;

	protected string scores;

	protected DisplayHighScores self;

	public GettingScores___generator162_Enumerator(DisplayHighScores self_) {
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				// A non-null error takes precedence, and data is read only when there is no error.
				if (highscoreURL.error != null) {
					((GameObject)highScores).guiText.text = "Unable to connect to the server";
				}
				else {
					scores = highscoreURL.data;
					((GameObject)highScores).guiText.text = WWW.UnEscapeURL(scores);
				}

				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		highScores = null;
		highScores = GameObject.Find("HighScores");
		highscoreURL = null;
		highscoreURL = new WWW(self.WhichScores());
		return Yield(1, highscoreURL);
	}
}
}
