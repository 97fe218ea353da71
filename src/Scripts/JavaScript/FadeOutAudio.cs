/// <summary>
/// DoFadeOut sets static state shared by all instances; each instance's Update then fades its own
/// audio volume.
/// </summary>
[System.Serializable()]
public class FadeOutAudio : UnityEngine.MonoBehaviour
{
	public static bool doIt;

	public static float fadeStart;

	public void Update()
	{
		if (doIt)
		{
			FadeOut();
		}
	}

	public virtual void FadeOut()
	{
		 // Mathf.Lerp clamps t, so 0.4 s after DoFadeOut gives 0.3, and from one second on the
		 // volume stays 0.
		 base.audio.volume = UnityEngine.Mathf.Lerp(0.5f, 0, UnityEngine.Time.time - fadeStart);
	}

	public static void DoFadeOut()
	{
		doIt = true;
		fadeStart = UnityEngine.Time.time;
	}

	static FadeOutAudio()
	{
		doIt = false;
	}
}
