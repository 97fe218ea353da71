[System.Serializable()]
public partial class LastTowerStanding : UnityEngine.MonoBehaviour
{
	bool playedOnce = false;

	public string whichScreen = "";

	public UnityEngine.GUIText GT;

	public virtual void Awake()
	{
		// timeScale is set to 1 in both Awake and Start so this screen runs at normal speed.
		UnityEngine.Time.timeScale = 1f;
	}

	public virtual void Start()
	{
		UnityEngine.Time.timeScale = 1f;
		// Label is built by late-bound concatenation with GameManager.cpuTurrets.
		GT.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CPU Truuets Left: ", GameManager.cpuTurrets);
		base.audio.volume = 0.9f;
		base.audio.Play();
	}

	public virtual void Update()
	{
		// Starts a new Waiting coroutine on every frame, not once.
		StartCoroutine_Auto(Waiting());
		// Return or keypad Enter moves on to GameScore, the same as a click.
		if (UnityEngine.Input.GetKeyDown("return") || UnityEngine.Input.GetKeyDown("enter"))
		{
			LevelLoadFade.FadeAndLoadLevel("GameScore", UnityEngine.Color.black, 0.5f);
		}
	}

	public virtual void OnMouseDown()
	{
		LevelLoadFade.FadeAndLoadLevel("GameScore", UnityEngine.Color.black, 0.5f);
	}

	public virtual System.Collections.IEnumerator Waiting()
	{
		return new CompilerGenerated.Waiting___generator166_Enumerator();
	}
}
