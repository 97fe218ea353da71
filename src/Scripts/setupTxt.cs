/// <summary>
/// At start, labels this GUIText as registered or unregistered from GameManager.DEMO.
/// </summary>
[System.Serializable()]
public class setupTxt : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		if (!GameManager.DEMO)
		{
			guiText.text = "v1.6 - Registered";
		}
		else
		{
			guiText.text = "v1.6 - UnRegistered";
		}
	}
}
