/// <summary>
/// On wake, sets this GUI element's texture from GameManager.sel_turret, mapping values 1 to 4 onto
/// the four assigned textures.
/// </summary>
[System.Serializable()]
public class GUIBGChooser : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D spacemen;

	public UnityEngine.Texture2D reds;

	public UnityEngine.Texture2D goodguys;

	public UnityEngine.Texture2D tinmen;

	public virtual void Awake()
	{
		int turret = GameManager.sel_turret;
		// Any value other than 1 to 4 leaves the element's current texture in place.
		if (turret == 1)
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", spacemen);
		}
		else if (turret == 2)
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", reds);
		}
		else if (turret == 3)
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", goodguys);
		}
		else if (turret == 4)
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", tinmen);
		}
	}
}
