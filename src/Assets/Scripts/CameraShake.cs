using UnityEngine;
using System;

/*
 * Creates a wobble in the local y position and z rotation for the main camera thus giving a shake
 * effect on impact with an enemy projectile.
 */
[Serializable]
public class CameraShake : MonoBehaviour
{
    //determines if camera has been hit by enemy projectile
    private bool isHit;

    // 'smoothness' of 'shake' is determined by number of Wobble tests and 
    //the speed for which the wobble rotates or is rotated, so that
    //when the camera is 'moved' back to normal state there appears to be
    //a smooth motion.
    private float hitTime;

    //occurs at least once
    //specified by the numberOfWobbles
    private float tiltHitTime;

    //distance at which  model is currently at otherwise known as it's
    //current localPosition
    private float originalPosition;

    private float originalTilt;

    //distance 'wobbled'
    private float wobbleDistance;

    //starts at x, where x is numberOfWobbles (set in inspector or through
    //editor scripts), decreasing by one every wobble test until at zero
    private int wobbleNumber;

    //initial position of camera
    private object originalpos;

    //initial rotation of camera
    private object originalrot;

    //distance from camera's original position to move or wobble projectile
    public float startingWobbleDistance;

    //the distance at which the camera will decrease or increase back to it's
    //original position after being hit by a projectile
    public float distanceDecrease;

    //the speed in which the camera 'shakes' once hit by a projectile
    public float wobbleSpeed;

    //how many times will the camera shake by a mathematical equation where:
    //the wobbling distance = original position +  math.sin(current time 
    //since camera was hit by a projectile (e.g hitTime) 
    //* 'wobbleSpeed' increments * wobbleDistance
    public int numberOfWobbles;

    //how much tilt will the camera experience (tilt: left side of camera
    //goes up and down) on a collision with a projectile.
    public float tiltAmplifier;

    public CameraShake()
    {
        this.___initializer();
    }

    public virtual void Start()
    {
        //initialize original positional vector and rotation vector of scene's main camera
        originalpos = (base.transform).position;
        originalrot = (base.transform).rotation;
    }

    public virtual void Update()
    {
        if (this.isHit)
        {
            // wobblePhase restarts every wobble because hitTime is reset below. tiltPhase only
            // restarts on a new hit.
            float wobblePhase = (Time.time - this.hitTime) * this.wobbleSpeed;
            float tiltPhase = (Time.time - this.tiltHitTime) * this.wobbleSpeed;
            float wobbleHeight = this.originalPosition + Mathf.Sin(wobblePhase) * this.wobbleDistance;
            Vector3 position = (base.transform).localPosition;
            // Only y moves; x and z keep whatever the transform already has.
            position.y = wobbleHeight;
            (base.transform).localPosition = position;
            // Dividing by numberOfWobbles * 2 stretches the tilt to half a sine over the whole
            // shake. With 3 wobbles, tiltPhase reaches about 6π and the argument reaches π, so the
            // tilt ends back near zero. numberOfWobbles must be at least 1 for this division and
            // for the countdown to reach zero.
            float tilt = this.originalTilt + Mathf.Sin(tiltPhase / checked(this.numberOfWobbles * 2)) * this.tiltAmplifier;
            Vector3 angles = (base.transform).eulerAngles;
            angles.z = tilt;
            (base.transform).eulerAngles = angles;
            // Each wobble is one full sine cycle, 2π/55 ≈ 0.11 s with the defaults. The amplitude
            // is then scaled: 0.8, 0.4, 0.2.
            if (wobblePhase > Mathf.PI * 2)
            {
                this.hitTime = Time.time;
                this.wobbleDistance = this.wobbleDistance * this.distanceDecrease;
                this.wobbleNumber = checked(this.wobbleNumber - 1);
                if (this.wobbleNumber == 0)
                {
                    // The sine stops near its rest value but not on it, so the rest pose is
                    // written back exactly.
                    this.isHit = false;
                    Vector3 restPosition = (base.transform).localPosition;
                    restPosition.y = this.originalPosition;
                    (base.transform).localPosition = restPosition;
                    Vector3 restAngles = (base.transform).eulerAngles;
                    restAngles.z = this.originalTilt;
                    (base.transform).eulerAngles = restAngles;
                }
            }
        }
    }

    //resets camera animation position attributes to beginnings
    public virtual void SetHit()
    {
        //a hit during a shake keeps the rest pose taken at the first hit
        if (!this.isHit)
        {
            this.originalPosition = (base.transform).localPosition.y;
            this.originalTilt = (base.transform).eulerAngles.z;
        }
        // A repeated hit restarts the countdown and the full amplitude.
        this.isHit = true;
        this.hitTime = Time.time;
        this.tiltHitTime = Time.time;
        this.wobbleNumber = this.numberOfWobbles;
        this.wobbleDistance = this.startingWobbleDistance;
    }

    public virtual void Main()
    {
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    {
        this.isHit = false;
        this.hitTime = 0;
        this.tiltHitTime = 0;
        this.originalPosition = 0;
        this.originalTilt = 0;
        this.wobbleDistance = 0;
        this.wobbleNumber = 0;
        this.startingWobbleDistance = 0.8f;
        this.distanceDecrease = 0.5f;
        this.wobbleSpeed = 55;
        this.numberOfWobbles = 3;
        this.tiltAmplifier = 1.8f;
    }
}
