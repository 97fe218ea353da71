/// <summary>
/// Selects the assigned texture's frame: 1 at start, then the int passed to SetTimerTexture.
/// </summary>
[System.Serializable()]
public class TimerTextureSet : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D texture;

	public virtual void Start()
	{
		texture.frame = 1;
	}

	public virtual void SetTimerTexture(object frm)
	{
		texture.frame = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(frm);
	}
}
