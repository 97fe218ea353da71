/// <summary>
/// Confirm-quit button: a click stops the menu and game audio through GameManager, then quits, and
/// hovering swaps the two textures.
/// </summary>
[System.Serializable()]
public class YesButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D overStart;

	public UnityEngine.Texture2D normalStart;

	public virtual void OnMouseDown()
	{
		GameManager.instance.StopMenuAudio();
		GameManager.instance.StopGameAudio();
		UnityEngine.Application.Quit();
	}

	public virtual void OnMouseEnter()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", overStart);
	}

	public virtual void OnMouseExit()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", normalStart);
	}
}
