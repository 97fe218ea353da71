/*
 * After delay seconds, plays the nukeDeployed clip once at the world origin.
 */
using UnityEngine;
using System.Collections;

public partial class FireProjectile
{
	public IEnumerator PlayNukeDeployed(object delay)
	{
		yield return new WaitForSeconds(System.Convert.ToSingle(delay));
		AudioSource.PlayClipAtPoint(nukeDeployed, Vector3.zero);
	}
}
