[System.Serializable()]
public partial class TimeOutScreen : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		// Restores timeScale to 1 so this screen runs at normal speed.
		if (!(UnityEngine.Time.timeScale == 1f))
		{
			UnityEngine.Time.timeScale = 1f;
		}
	}

	public virtual void Update()
	{
		// Starts a new Waiting coroutine on every frame.
		StartCoroutine_Auto(Waiting());
	}

	public virtual void OnMouseDown()
	{
		// A click loads GameScore directly, with no LevelLoadFade.
		UnityEngine.Application.LoadLevel("GameScore");
	}

	public virtual System.Collections.IEnumerator Waiting()
	{
		return new CompilerGenerated.Waiting___generator166_Enumerator();
	}
}
