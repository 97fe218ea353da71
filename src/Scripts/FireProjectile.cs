/*
 * Handles the player's firing input. It starts the Fire or ArmMegaBlast coroutines only while
 * playerFired is false, and, depending on GameManager.sel_turret, lets the player self-destruct or
 * nudge sideways the projectile in flight. It also raises or lowers a static muzzle velocity and
 * pushes each change to a GUI object. SetFireState sets or clears playerFired together with
 * GameManager.playerProjectileInFlight, and the internal accessors set and read
 * instantiatedProjectile.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public partial class FireProjectile : MonoBehaviour
{
    /// <summary>
    /// Holds the current projectile; Unity's object truth test is false once it is destroyed, which
    /// is why the guards below stay quiet after impact.
    /// </summary>
    private Rigidbody instantiatedProjectile;

    public Rigidbody projectile;

    public Transform coolcam;

    private Transform instantiatedcoolcam;

    /// <summary>
    /// While this is true, new Fire and ArmMegaBlast coroutines are not started.
    /// </summary>
    private bool playerFired;

    //added for velocity gui
    public static float muzzleVelocity = 40;

    /// <summary>
    /// Holds the object found at "GUI/velocity", which receives SetVelocityTexture messages
    /// carrying the current muzzle velocity.
    /// </summary>
    private object velocityGUI;

    /// <summary>
    /// This is the upper limit for raising muzzleVelocity; the lower limit is the literal 10 below.
    /// </summary>
    private float maxMuzzleVelocity;

    public FireProjectile()
    {
        this.___initializer();
    }

    public virtual void Start()
    {
        // The static survives this instance, so each Start resets it to 40 before showing it.
        muzzleVelocity = 40;

        //used for velocityGUI
        velocityGUI = GameObject.Find("GUI/velocity");
        UnityRuntimeServices.Invoke(velocityGUI, "SendMessage", new object[] { "SetVelocityTexture", muzzleVelocity }, typeof(MonoBehaviour));
    }

    public virtual void Update()
    {

        //Destroy Projectile mid-flight
            if (GameManager.sel_turret == 1)
            {
                // GetButton is true on every held frame, so SelfDestruct is sent each frame while
                // the button is down and the projectile exists; this only happens with sel_turret
                // 1.
                if (Input.GetButton("ProjectileDestruct"))
                {
                    if (instantiatedProjectile)
                    {
                        instantiatedProjectile.SendMessage("SelfDestruct");
                    }
                }
            }

        //controls/commands for nudge mechanism
        if (GameManager.sel_turret == 3)
        {
            if (Input.GetButtonUp("NudgeLeft"))
            {
                if (instantiatedProjectile)
                {
                    // Each release subtracts this object's local x axis, in world units, from the
                    // projectile's velocity, a change of 1 unit per press; NudgeRight adds it
                    // instead. This only happens with sel_turret 3.
                    instantiatedProjectile.velocity = instantiatedProjectile.velocity - (base.transform).TransformDirection(1, 0, 0);
                }
            }
            else if (Input.GetButtonUp("NudgeRight"))
            {
                if (instantiatedProjectile)
                {
                    instantiatedProjectile.velocity = instantiatedProjectile.velocity + (base.transform).TransformDirection(1, 0, 0);
                }
            }
        }

        if (Input.GetButton("SetMegaBlast"))
        {
            if (!playerFired)
            {
                StartCoroutine(ArmMegaBlast());
            }
        }
        if (Input.GetButtonDown("Fire"))
        {
            // A shot needs the press edge of Fire, the shield off and no projectile marked as
            // fired.
            if (!GameManager.shieldState)
            {
                if (!playerFired)
                {
                    StartCoroutine(Fire());
                }
            }
        }
        //Increase/decrease velocity of projectile
        if (Input.GetButton("FastModifier"))
        {
            // Rates per second are 30 with FastModifier, 1 with SlowModifier and 10 otherwise. The
            // limit is checked before stepping, so one step can pass it, for example 70.9 plus 0.5
            // (30 at 60 fps) gives 71.4.
            if (Input.GetButton("VelocityUp"))
            {
                if (muzzleVelocity < maxMuzzleVelocity)
                {
                    muzzleVelocity += 0.1f * 300 * Time.deltaTime;
                    // The GUI is only messaged on frames where the velocity actually changes.
                    SetGUITextureDisplay(muzzleVelocity);
                }
            }
            else if (Input.GetButton("VelocityDown"))
            {
                if (muzzleVelocity > 10)
                {
                    muzzleVelocity -= 0.1f * 300 * Time.deltaTime;
                    SetGUITextureDisplay(muzzleVelocity);
                }
            }
        }
        else if (Input.GetButton("SlowModifier"))
        {
            if (Input.GetButton("VelocityUp"))
            {
                if (muzzleVelocity < maxMuzzleVelocity)
                {
                    muzzleVelocity += 0.1f * 10 * Time.deltaTime;
                    SetGUITextureDisplay(muzzleVelocity);
                }
            }
            else if (Input.GetButton("VelocityDown"))
            {
                if (muzzleVelocity > 10)
                {
                    muzzleVelocity -= 0.1f * 10 * Time.deltaTime;
                    SetGUITextureDisplay(muzzleVelocity);
                }
            }
        }
        else if (Input.GetButton("VelocityUp"))
        {
            if (muzzleVelocity < maxMuzzleVelocity)
            {
                muzzleVelocity += 0.1f * 100 * Time.deltaTime;
                SetGUITextureDisplay(muzzleVelocity);
            }
        }
        else if (Input.GetButton("VelocityDown"))
        {
            if (muzzleVelocity > 10)
            {
                muzzleVelocity -= 0.1f * 100 * Time.deltaTime;
                SetGUITextureDisplay(muzzleVelocity);
            }
        }
    }

    public virtual void SetFireState(object state)
    {
        // Only a value equal to 1 clears the fired state; any other value marks a projectile as in
        // flight.
        if (RuntimeServices.EqualityOperator(state, 1))
        {
            this.playerFired = false;
            GameManager.playerProjectileInFlight = false;
        }
        else
        {
            this.playerFired = true;
            GameManager.playerProjectileInFlight = true;
        }
    }

    //sends an update to the guiTexture (velocity)
    public virtual void SetGUITextureDisplay(object val)
    {
        UnityRuntimeServices.Invoke(this.velocityGUI, "SendMessage", new object[] { "SetVelocityTexture", val }, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    {
        playerFired = false;
        this.maxMuzzleVelocity = 71;
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___instantiatedProjectile(Rigidbody value)
    {
        // Sets the projectile reference that the nudge and self-destruct controls act on.
        instantiatedProjectile = value;
    }

    // Warning: Only compiler internal code should call this method
    internal virtual Rigidbody ___instantiatedProjectile()
    {
        return this.instantiatedProjectile;
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___playerFired(bool value)
    {
        playerFired = value;
    }
}
