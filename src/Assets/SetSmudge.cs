/*
 * Holds the smudge effects, the water sound, the bomber objects and eleven camera smudge textures.
 * At start it runs SetCameraSmudge with the shared which value. SetCameraSmudge hands its argument
 * and this instance to a separate enumerator type.
 */
using UnityEngine;
using System.Collections;

public class SetSmudge : MonoBehaviour
{
	/// <summary>
	/// Being static, this single value is shared by every SetSmudge and survives scene loads; Start
	/// reads it once.
	/// </summary>
	public static int which = 0; //0 = water 1 = asphalt
	public GameObject waterSmudgeFX;
	public GameObject asphaltSmudgeFX;
	public AudioClip waterSound;
	public GameObject CPUBomber;
	public GameObject damagedBomber;
	public GameObject repairedBomber;
	public GameObject playerBomber;
	public Texture cameraSmudge0;
	public Texture cameraSmudge1;
	public Texture cameraSmudge2;
	public Texture cameraSmudge3;
	public Texture cameraSmudge4;
	public Texture cameraSmudge5;
	public Texture cameraSmudge6;
	public Texture cameraSmudge7;
	public Texture cameraSmudge8;
	public Texture cameraSmudge9;
	public Texture cameraSmudge10;

	void Start()
	{
		StartCoroutine(SetCameraSmudge(which));
	}

	public IEnumerator SetCameraSmudge(object which)
	{
		return new CompilerGenerated.SetCameraSmudge___generator160_Enumerator(which, this);
	}
}
