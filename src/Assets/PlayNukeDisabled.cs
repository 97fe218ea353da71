/*
 * Starts the nuke sound unless it is already playing.
 */
using UnityEngine;
using System.Collections;

public partial class FireProjectile
{
	public void PlayNukeDisabled()
	{
		if (!nukeSound.isPlaying)
		{
			nukeSound.Play();
		}
	}
}
