using UnityEngine;
using System.Collections;

public class SyncAllGUIs
{
	public static int bombers;

	// keeps the bomber count and shows it on the HUD bomber icon
	public static void SetAllBombers(int count)
	{
		bombers = count;
		Texture bomberTexture = GameObject.Find("HUD/BonusDisplay/Bomber").guiTexture.texture;
		bomberTexture.GetType().GetProperty("frame").SetValue(bomberTexture, count, null);
	}
}
