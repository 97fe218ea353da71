[System.Serializable()]
public partial class Quit : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		UnityEngine.Application.Quit();
	}

	public virtual void Update()
	{
		Quit self = this;
		StartCoroutine_Auto(self.Waiting());
	}
}
