[System.Serializable()]
public partial class Quit : UnityEngine.MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		// Clicking quits straight away, with no fade or confirmation.
		UnityEngine.Application.Quit();
	}

	public virtual void Update()
	{
		// Starts a new Waiting coroutine on every frame.
		StartCoroutine_Auto(Waiting());
	}

	public virtual System.Collections.IEnumerator Waiting()
	{
		return new CompilerGenerated.Waiting___generator167_Enumerator();
	}
}
