/// <summary>
/// Every frame, shows GameManager.gameScore as this object's GUIText text.
/// </summary>
[System.Serializable()]
public class scoreDebug : UnityEngine.MonoBehaviour
{
	public virtual void Update()
	{
		guiText.text = GameManager.gameScore.ToString();
	}
}
