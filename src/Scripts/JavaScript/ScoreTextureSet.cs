/// <summary>
/// Selects the assigned texture's frame: 0 at start, then the int passed to SetScoreTexture.
/// </summary>
[System.Serializable()]
public class ScoreTextureSet : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D texture;

	public virtual void Start()
	{
		texture.frame = 0;
	}

	public virtual void SetScoreTexture(object frm)
	{
		texture.frame = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(frm);
	}
}
