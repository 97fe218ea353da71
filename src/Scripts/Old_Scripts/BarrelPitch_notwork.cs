/*
 * Pitches this object about its local x axis while PitchUp or PitchDown is held. currentAngle
 * stays between minAngle and maxAngle, and the barrel's world x rotation is copied onto a
 * "shootFrom" child. Here a positive angle means up, so PitchUp approaches maxAngle (15) and
 * PitchDown approaches minAngle (-15).
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class BarrelPitch_notwork : MonoBehaviour
{
    private object remainingAngle;

    private object deltaAngle;

    private object shootFrom;

    public bool tiltRight;

    public float tiltSpeed;

    public float maxAngle;

    public float minAngle;

    public float currentAngle;

    public BarrelPitch_notwork()
    {
        this.___initializer();
    }

    public virtual void Start()
    {
        shootFrom = (base.transform).Find("shootFrom");
    }

    public virtual void Update()
    {
        if (Input.GetButton("PitchUp"))
        {
            PitchMe("up");
            return;
        }
        else if (Input.GetButton("PitchDown"))
        {
            PitchMe("down");
            return;
        }
    }

    public virtual void PitchMe(object pitchDir)
    {
        object direction = null;
        // Any value other than "up" counts as down.
        if (RuntimeServices.EqualityOperator(pitchDir, "up"))
        {
            direction = 1;
        }
        else
        {
            direction = -1;
        }
        this.deltaAngle = this.tiltSpeed * Time.deltaTime;
        // The step is min(speed*deltaTime, distance to the limit) times the sign, so the barrel
        // lands exactly on the limit. For example, at 14.5 with a 0.83 step (50 deg/s at 60 fps)
        // it moves 0.5 to reach 15.
        this.remainingAngle = Mathf.Abs((RuntimeServices.EqualityOperator(direction, 1) ? this.maxAngle : this.minAngle) - this.currentAngle);
        this.deltaAngle = RuntimeServices.InvokeBinaryOperator("op_Multiply", Mathf.Min(RuntimeServices.UnboxSingle(this.deltaAngle), RuntimeServices.UnboxSingle(this.remainingAngle)), direction);
        this.currentAngle = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", this.currentAngle, this.deltaAngle));

        (base.transform).Rotate((Vector3)RuntimeServices.InvokeBinaryOperator("op_Multiply", Vector3.right, this.deltaAngle));
        // Only the x euler angle is copied; shootFrom keeps its own y and z.
        RuntimeServices.SetProperty(this.shootFrom, "eulerAngles", new Vector3((base.transform).eulerAngles.x, RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.shootFrom, "eulerAngles"), "z"))));
    }

    public virtual void Main()
    {
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    {
        this.tiltRight = true;
        this.tiltSpeed = 50;
        this.maxAngle = 15;
        this.minAngle = -15;
        this.currentAngle = 0;
    }
}
