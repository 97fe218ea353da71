/// <summary>
/// Selects the assigned texture's frame: 61 at start, then the int passed to SetVelocityTexture.
/// </summary>
[System.Serializable()]
public class VelocityTextureSet : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D texture;

	public virtual void Start()
	{
		texture.frame = 61;
	}

	public virtual void Reset()
	{
		// In the editor, Reset takes the renderer's material texture, only when a renderer exists.
		if (renderer)
		{
			texture = (UnityEngine.Texture2D)renderer.sharedMaterial.mainTexture;
		}
	}

	public virtual void SetVelocityTexture(object frm)
	{
		texture.frame = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(frm);
	}
}
