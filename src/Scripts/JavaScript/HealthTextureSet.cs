/// <summary>
/// Shows health as a frame of the assigned texture; SetHealthTexture takes a late-bound value,
/// checks it for the warning sound, then uses it as the frame number.
/// </summary>
[System.Serializable()]
public class HealthTextureSet : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D texture;

	object adj;

	bool hasSet = true;

	public virtual void Start()
	{
		texture.frame = 21;
		adj = 21;
	}

	public virtual void Reset()
	{
		// Reset runs in the editor; it fills texture from the renderer's material only when a
		// renderer exists.
		if (renderer)
		{
			texture = (UnityEngine.Texture2D)renderer.sharedMaterial.mainTexture;
		}
	}

	public virtual void SetHealthTexture(object frm)
	{
		PlayWarning(frm);
		// For frm 4: 4 * 5 = 20, rounded, minus 1 gives adj 19.
		adj = UnityEngine.Mathf.Round(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", frm, 5))) - 1;
		hasSet = false;
		texture.frame = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(frm);
	}

	public virtual void PlayWarning(object amt)
	{
		// Values below 8 set the shared GameManager sound name to armorWarning.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", amt, 8)))
		{
			GameManager.playWhichTurretSound = "armorWarning";
		}
	}
}
