/*
 * Turns the turret about its local Y axis from the Heading axis each frame, at 5, 50 or 300
 * degrees per second depending on the modifier held. StoreRotation toggles: the first press saves
 * the local rotation and FireProjectile.muzzleVelocity. The second press eases both back, and
 * manual turning is blocked until both are within 0.02 of the stored values.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TurretRotate : MonoBehaviour
{
	private float dif;
	private Quaternion to;
	private float vel;
	private bool headingReset;
	private FireProjectile firescript;
	private object velocityGUI;

	public TurretRotate()
	{
		dif = 0.0f;
		vel = 0.0f;
		headingReset = false;
	}

	public void Start()
	{
		velocityGUI = GameObject.Find("GUI/velocity");
	}

	public void Update()
	{
		if (Input.GetButtonUp("StoreRotation"))
		{
			if (!GameManager.storeHRotationState)
			{
				GameManager.storeHRotationState = true;
				headingReset = false;
				GameManager.instance.SetBonusIcon("storerot", "on");
				to = base.transform.localRotation;
				vel = FireProjectile.muzzleVelocity;
				GameManager.playWhichTurretSound = "rotSaved";
			}
			else
			{
				GameManager.storeHRotationState = false;
				headingReset = true;
				GameManager.playWhichTurretSound = "rotRestored";
			}
		}
		if (headingReset)
		{
			dif = Quaternion.Angle(base.transform.localRotation, to);
			// Each frame, rotation and velocity close deltaTime × 5 of their remaining gap, so
			// they move fast at first and then slow, and the velocity GUI is updated each step.
			if (dif > 0.02f || Mathf.Abs(FireProjectile.muzzleVelocity - vel) > 0.02f)
			{
				base.transform.localRotation = Quaternion.Lerp(base.transform.localRotation, to, UnityEngine.Time.deltaTime * 5);
				FireProjectile.muzzleVelocity = Mathf.Lerp(FireProjectile.muzzleVelocity, vel, UnityEngine.Time.deltaTime * 5);
				UnityRuntimeServices.Invoke(velocityGUI, "SendMessage", new object[]
				{
					"SetVelocityTexture",
					FireProjectile.muzzleVelocity
				}, typeof(MonoBehaviour));
			}
			else
			{
				GameManager.instance.SetBonusIcon("storerot", "off");
				headingReset = false;
			}
		}
		else if (Input.GetButton("SlowModifier"))
		{
			RotateTurret(5);
		}
		else if (Input.GetButton("FastModifier"))
		{
			RotateTurret(300);
		}
		else
		{
			RotateTurret(50);
		}
	}

	public void RotateTurret(object speed)
	{
		if (Input.GetButton("Heading"))
		{
			base.transform.Rotate((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", new Vector3(0, Input.GetAxis("Heading"), 0), speed), UnityEngine.Time.deltaTime));
		}
	}
}
