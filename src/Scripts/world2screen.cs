/*
 * A component holding nothing but one static int, armour.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class world2screen : MonoBehaviour
{
	public static int armour;
}
