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

	public virtual System.Collections.IEnumerator Waiting()
	{
		return new CompilerGenerated.Waiting___generator167_Enumerator();
	}
}
