/*
 * Writes a tournament score into the Display01 text. Each frame, Update shows 80 percent of
 * finalScore plus that amount scaled by 1 minus 0.1 for each mission after the first. The verified
 * and not-verified handlers disable the component, which stops Update. They then show the given
 * score the same way, at full value or at 80 percent.
 */
using System;
using UnityEngine;

public class tournamentScorer : MonoBehaviour
{
	public void OnXBVerified(object PossibleScore)
	{
		Debug.Log("verified");
		enabled = false;
		float possible = Convert.ToSingle(PossibleScore);
		// For a possible score of 100 at mission 3: 100 + 100 × 0.8 = 180.
		GameObject.Find("Display01").guiText.text = String.Format("{0}", Mathf.Round(possible + (possible * (1 - (0.1f * (RetainTournamentScore.mission - 1))))));
	}

	public void OnXBNotVerified(object actualScore)
	{
		Debug.Log("not verified");
		enabled = false;

		float actual = Convert.ToSingle(actualScore);
		GameObject.Find("Display01").guiText.text = String.Format("{0}", Mathf.Round((actual * 0.8f) + (actual * 0.8f * (1 - (0.1f * (RetainTournamentScore.mission - 1))))));
	}

	void Update()
	{
		GameObject.Find("Display01").guiText.text = String.Format("{0}", Mathf.Round((RetainTournamentScore.finalScore * 0.8f) + (RetainTournamentScore.finalScore * 0.8f * (1 - (0.1f * (RetainTournamentScore.mission - 1))))));
	}
}
