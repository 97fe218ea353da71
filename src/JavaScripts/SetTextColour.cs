/// <summary>
/// At start, tints this object's GUIText material with the Inspector-set Colour.
/// </summary>
[System.Serializable()]
public class SetTextColour : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color Colour;

	public virtual void Start()
	{
		guiText.material.color = Colour;
	}
}
