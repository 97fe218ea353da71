/*
 * Declares a serializable Unity component that has no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class CPUFireProjectile : MonoBehaviour {

}
