/*
 * After delay seconds, plays the nukeEnabled clip once at the world origin.
 */
using UnityEngine;
using System.Collections;

public partial class FireProjectile
{
	public IEnumerator PlayNukeEnabled(object delay)
	{
		yield return new WaitForSeconds(System.Convert.ToSingle(delay));
		AudioSource.PlayClipAtPoint(nukeEnabled, Vector3.zero);
	}
}
