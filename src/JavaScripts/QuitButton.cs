/// <summary>
/// On click, loads the GameQuit scene through LevelLoadFade, passing black.
/// </summary>
[System.Serializable()]
public class QuitButton : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		LevelLoadFade.FadeAndLoadLevel("GameQuit", UnityEngine.Color.black, 0.5f);
	}
}
