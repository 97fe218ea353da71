/// <summary>
/// On click, loads the GameStart scene through LevelLoadFade, passing black.
/// </summary>
[System.Serializable()]
public class MenuButton : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		LevelLoadFade.FadeAndLoadLevel("GameStart", UnityEngine.Color.black, 0.5f);
	}
}
