/*
 * Declares the fade settings: a shared level and fadeLength, plus a GUI style, texture and draw
 * layer per instance.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class LevelLoadFade : MonoBehaviour
{
	public static object level;
	public static float fadeLength;
	public GUIStyle style;
	public Texture2D texture;
	public bool destroyTexture = false;
	public float layer = 100;
}
