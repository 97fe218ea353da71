/// <summary>
/// On click, loads the Demo_Intro scene through LevelLoadFade, passing black.
/// </summary>
[System.Serializable()]
public class HighScoreButton : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		LevelLoadFade.FadeAndLoadLevel("Demo_Intro", UnityEngine.Color.black, 0.5f);
	}
}
