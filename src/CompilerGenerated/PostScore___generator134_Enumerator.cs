/*
 * Sends a finished game's score and statistics to a server, but only when a check through
 * DHS.getMac passes. In that case the first MoveNext builds a query string from the constructor
 * arguments and many GameManager static counters, then starts a WWW request and yields it. State 1
 * sets GameManager.errorMessage according to whether the request reported an error. Any other
 * check result loads the HsNo level and ends without sending anything.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;

namespace CompilerGenerated {
[System.Serializable]
internal class PostScore___generator134_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {

	protected string highscoreUrl;

	protected WWW hsPost;

	protected object score;

	protected object killed;

	protected object timetaken;

	protected object player;

	protected GameManager self;

	public PostScore___generator134_Enumerator(object score, object killed, object timetaken, object player, GameManager self_) {
		this.score = score;
		this.killed = killed;
		this.timetaken = timetaken;
		this.player = player;
		self = self_;
	}

	public override bool MoveNext() {
		switch (_state) {
			case 1:
				if (hsPost.error != null) {
					GameManager.errorMessage = "an error";
				}
				else {
					GameManager.errorMessage = "Score posted";
				}

				Yield(2, null);
				return false;
			case 2:
				return false;
		}

		// The check receives the PlayerPrefs string stored under hsCache, CheckHS.highscore and
		// the stored hsEmail. Only a result of exactly 1 allows posting.
		if (DHS.getMac(UnityEngine.PlayerPrefs.GetString("hsCache"), CheckHS.highscore, UnityEngine.PlayerPrefs.GetString("hsEmail")) == 1) {
			highscoreUrl = "http://games.example/turretwars/post_score_15.asp?";
			// Numeric values are appended in their string form. Player, the ___vn value, email and
			// userid pass through EscapeURL, so spaces or ampersands in them cannot split the
			// query. The fought parameter is the sum of enemiesFought and sel_enemies.
			highscoreUrl = highscoreUrl
				+ "score=" + score
				+ "&killed=" + killed
				+ "&fought=" + (GameManager.enemiesFought + GameManager.sel_enemies)
				+ "&difficulty=" + GameManager.sel_diff
				+ "&time=" + timetaken
				+ "&name=" + WWW.EscapeURL((string)UnityRuntimeServices.ImplicitCast(player, typeof(string)))
				+ "&last=" + GameManager.lastStanding
				+ "&turrets=" + GameManager.sel_turret
				+ "&ver=" + WWW.EscapeURL(self.___vn().ToString())
				+ "&env=" + GameManager.whichLevel
				+ "&email=" + WWW.EscapeURL(GameManager.email)
				+ "&userid=" + WWW.EscapeURL(GameManager.userid)
				+ "&shotsfired=" + GameManager.shotsFired
				+ "&radiusblast=" + GameManager.radiusblastHits
				+ "&directhits=" + GameManager.directHits
				+ "&bombers=" + GameManager.bombersDestroyed
				+ "&dropships=" + GameManager.dropshipsDestroyed
				+ "&hbunker=" + GameManager.bunkerHDestroyed
				+ "&mbunker=" + GameManager.bunkerMDestroyed
				+ "&sbunker=" + GameManager.bunkerSDestroyed
				+ "&cbunker=" + GameManager.bunkerCDestroyed;
			hsPost = new WWW(highscoreUrl);
			return Yield(1, hsPost);
		}

		UnityEngine.Application.LoadLevel("HsNo");
		Yield(2, null);
		return false;
	}
}
}
