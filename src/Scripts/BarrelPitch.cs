/*
 * Pitches a turret barrel with the PitchUp and PitchDown buttons and copies its world x rotation
 * onto a "shootFrom" child. It publishes the pitch through a static field for GUI use. The
 * StoreRotation button toggles the shared GameManager.storePRotationState flag: the first press
 * saves the current rotation and angle, and the second eases the barrel back to the saved
 * rotation. Pitch input is ignored while that return is running. Turn speed is picked fresh every
 * frame from the modifier buttons.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class BarrelPitch : MonoBehaviour
{
    /// <summary>
    /// Degrees per second; Update overwrites it with 10, 100 or 40 before PitchMe runs, so the
    /// value set here is not what pitching uses.
    /// </summary>
    private float tiltSpeed;

    /// <summary>
    /// currentAngle is kept between maxAngle (-80) and minAngle (0): pitching up raises it toward
    /// 0, and pitching down lowers it toward -80.
    /// </summary>
    private float maxAngle;

    private float minAngle;

    private float currentAngle;

    private object remainingAngle;

    /// <summary>
    /// Holds this frame's boxed step in degrees; it is combined through runtime operators rather
    /// than plain float math.
    /// </summary>
    private object deltaAngle;

    /// <summary>
    /// Holds the child named "shootFrom", found in Start and then updated late-bound by property
    /// name.
    /// </summary>
    private object shootFrom;

    private float dif;

    /// <summary>
    /// Holds the local rotation saved on the first StoreRotation press, which is the target of the
    /// eased return.
    /// </summary>
    private Quaternion to;

    /// <summary>
    /// Stays true while the barrel is easing back to the stored rotation; Update returns early
    /// while it is set.
    /// </summary>
    private bool pitchReset;

    /// <summary>
    /// Holds currentAngle as it was when saved, so that after the return the angle bookkeeping
    /// matches the restored rotation.
    /// </summary>
    private float storedAngle;


    //added for gui displays (needs to publish pitch angle)
    public static float publishPitch = 0;

    public BarrelPitch()
    {
        this.___initializer();
    }

    public virtual void Start()
    {
        shootFrom = (base.transform).Find("shootFrom");
        // The static outlives any one barrel, so each new barrel resets the published pitch to
        // match its starting currentAngle of 0.
        BarrelPitch.publishPitch = 0;
    }

    public virtual void Update()
    {
        //Save Current pitch. the results of this is an affect of slightly upwards curve in 
        //projectile path or slightly downwards route to target, according tot he target's position
        if (Input.GetButtonUp("StoreRotation"))
        {
            //first time turrets presses save key, we store the current pitch rotation, second time
            //the turret will return to its original departed pitch rotation.
            if (!GameManager.storePRotationState)
            {
                // On the first press the flag is raised and the rotation and angle are captured,
                // cancelling any return still in progress.
                GameManager.storePRotationState = true;
                this.pitchReset = false;
                this.to = (base.transform).localRotation;
                this.storedAngle = this.currentAngle;
            }
            else
            {
                // On the second press the flag is cleared and the eased return begins on this same
                // frame.
                GameManager.storePRotationState = false;
                this.pitchReset = true;
            }
        }

        if (this.pitchReset)
        {
            // dif is the remaining angle in degrees between the current and the saved rotation.
            this.dif = Quaternion.Angle((base.transform).localRotation, this.to);
            // Lerp with t = deltaTime*5 closes a fixed fraction of the gap per frame, about 8% at
            // 60 fps, so the gap only shrinks toward zero and the 0.02-degree threshold is what
            // ends the return.
            if (this.dif > 0.02)
            {
                (base.transform).localRotation = Quaternion.Lerp((base.transform).localRotation, this.to, Time.deltaTime * 5);
            }
            else
            {
                this.pitchReset = false;
                // The rotation is left within 0.02 degrees of the target, but currentAngle and
                // publishPitch are set exactly to the stored values.
                this.currentAngle = this.storedAngle;
                BarrelPitch.publishPitch = this.storedAngle * -1;
            }
            // Returning here skips the modifier and pitch input for every frame of the return,
            // including the frame it finishes.
            return;
        }

        //tilt modifier settings
        if (Input.GetButton("SlowModifier"))
        {
            this.tiltSpeed = 10;
        }
        else if (Input.GetButton("FastModifier"))
        {
            this.tiltSpeed = 100;
        }
        else
        {
            //average mod speed
            this.tiltSpeed = 40;
        }

        //pitch turret
        if (Input.GetButton("PitchUp"))
        {
            // PitchUp is checked first, so holding both buttons only pitches up.
            PitchMe("up");
            return;
        }
        else if (Input.GetButton("PitchDown"))
        {
            PitchMe("down");
            return;
        }
    }

    /// <summary>
    /// direction is compared to the strings "up" and "down"; any other value leaves the barrel
    /// unchanged.
    /// </summary>
    public virtual void PitchMe(object direction)
    {
        if (RuntimeServices.EqualityOperator(direction, "up"))
        {
            this.deltaAngle = this.tiltSpeed * Time.deltaTime;
            if (this.currentAngle < this.minAngle)
            {
                // Up only steps while currentAngle plus the step stays below 0, so it stops short
                // of 0 instead of clamping. For example, at -0.5 with a step of 0.67 (40 deg/s at
                // 60 fps) it does not move.
                if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.InvokeBinaryOperator("op_Addition", this.currentAngle, this.deltaAngle), this.minAngle)))
                {
                    this.currentAngle = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", this.currentAngle, this.deltaAngle));
                    // publishPitch moves opposite to currentAngle, which keeps it equal to
                    // -currentAngle, a positive number as the barrel pitches down.
                    BarrelPitch.publishPitch = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", BarrelPitch.publishPitch, RuntimeServices.InvokeBinaryOperator("op_Multiply", this.deltaAngle, -1)));
                    (base.transform).Rotate((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", Vector3.right, this.deltaAngle));
                    // Only the x euler angle is copied from the barrel; shootFrom keeps its own y
                    // and z.
                    RuntimeServices.SetProperty(this.shootFrom, "eulerAngles", new Vector3((base.transform).eulerAngles.x, RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "z"))));
                }
            }
        }
        else if (RuntimeServices.EqualityOperator(direction, "down"))
        {
            // The step is negative here, and only currentAngle > -80 is checked before stepping,
            // so the last step can pass -80. For example, -79.9 with a step of -1.67 becomes
            // -81.57.
            this.deltaAngle = this.tiltSpeed * -1 * Time.deltaTime;
            if (this.currentAngle > this.maxAngle)
            {
                BarrelPitch.publishPitch = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", BarrelPitch.publishPitch, RuntimeServices.InvokeBinaryOperator("op_Multiply", this.deltaAngle, -1)));
                this.currentAngle = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", this.currentAngle, this.deltaAngle));
                (base.transform).Rotate((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", Vector3.right, this.deltaAngle));
                RuntimeServices.SetProperty(this.shootFrom, "eulerAngles", new Vector3((base.transform).eulerAngles.x, RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "z"))));
            }
        }
    }

    public virtual void Main()
    {
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    { 
        this.tiltSpeed = 50;
        this.maxAngle = 80 * -1; //Must be negative value for max angle
        this.minAngle = 0;
        this.currentAngle = 0;
        this.dif = 0;
        this.pitchReset = false;
        this.storedAngle = 0;
    }
}
