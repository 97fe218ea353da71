[System.Serializable()]
public class FadeOutAudio : UnityEngine.MonoBehaviour
{
	public static bool doIt;

	public void Update()
	{
		FadeOutAudio self = this;
		if (doIt)
		{
			self.FadeOut();
		}
	}

	public virtual void FadeOut()
	{
		 base.audio.volume = UnityEngine.Mathf.Lerp(0.5f, 0, UnityEngine.Time.time);
	}

	public static void DoFadeOut()
	{
		doIt = true;
	}

	static FadeOutAudio()
	{
		doIt = false;
	}
}
