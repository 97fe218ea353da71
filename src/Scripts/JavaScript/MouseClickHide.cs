/// <summary>
/// Clicking disables this object's GUI element, hiding it.
/// </summary>
[System.Serializable()]
public class MouseClickHide : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "enabled", false);
	}
}
