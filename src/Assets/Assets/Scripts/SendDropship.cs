/*
 * Spawns a CPU turret at a randomly searched landing spot below a drop point. getYcast must run
 * before RandomTowerPlacement, because it fills rPosition, which RandomTowerPlacement reads.
 * getYcast casts rays 250 units downward and random-walks the cast origin in 2-unit steps until a
 * ray lands on a surface that is flat enough and belongs to an object whose name contains "GameT".
 * RandomTowerPlacement then instantiates one of four prefabs there, bumps the GameManager
 * counters, names the turret and randomly decides whether it targets the player.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class SendDropship : MonoBehaviour
{
    private float yVelocity;

    /// <summary>
    /// Holds a boxed Vector3 written by getYcast; it is null until getYcast has run, and it is read
    /// back through late-bound property lookups.
    /// </summary>
    private object rPosition;

    /// <summary>
    /// dropTo and dropFrom are read late-bound by the names "x", "y" and "z", so whatever is
    /// assigned must expose those members.
    /// </summary>
    public System.Object dropTo;

    public System.Object dropFrom;

    public System.Object spheredropTo;

    public Transform cpuPrefab1;

    public Transform cpuPrefab2;

    public Transform cpuPrefab3;

    public Transform cpuPrefab4;

    public System.Object GameLogicController;

    public Transform sp;

    public SendDropship()
    {
        this.___initializer();
    }

    public virtual void getYcast()
    {
        RaycastHit hit;
        hit = default(RaycastHit);
        // The first ray starts at dropFrom's x and z but at dropTo's height, so dropTo sets how
        // high above the ground the search begins.
        Vector3 castOrigin = new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropFrom, "x")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropTo, "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropFrom, "z")));
        int axisRoll = 0;
        int signRoll = 0;
        int offsetX = 0;
        int offsetZ = 0;
        bool found = false;
        Vector3 upDirection = base.transform.TransformDirection(Vector3.up);
        int slopeAngle = 90;
        int attempts = 1;
        // The loop has no exit other than a valid hit, so it keeps drifting the origin until one
        // is found.
        while (!found)
        {
            bool hitGround = Physics.Raycast(castOrigin, Vector3.down, out hit, 250);
            if (hitGround)
            {
                // This is the angle between the surface normal and this object's up axis,
                // truncated to an int, so 32.9 degrees becomes 32 and still counts as flat.
                slopeAngle = (int)Vector3.Angle(hit.normal, upDirection);
            }
            // A spot is rejected on a miss, on a slope of 33 degrees or more, or when the hit
            // object's name lacks "GameT"; short-circuiting means hit.transform is only read after
            // a real hit.
            if (!hitGround || slopeAngle >= 33 || (hit.transform.gameObject).name.IndexOf("GameT") <= -1)
            {
                attempts = checked(attempts + 1);
                // Both rolls fall in 1..9. signRoll 6..9 moves in the positive direction and 1..5
                // in the negative; axisRoll 1..5 picks x and 6..9 picks z. For example, signRoll 7
                // with axisRoll 3 adds 2 to offsetX. The offsets accumulate, so the search wanders
                // around dropFrom.
                axisRoll = UnityEngine.Random.Range(1, 10);
                signRoll = UnityEngine.Random.Range(1, 10);
                if (signRoll >= 6)
                {
                    if (axisRoll < 6)
                    {
                        offsetX = checked(offsetX + 2);
                    }
                    else
                    {
                        offsetZ = checked(offsetZ + 2);
                    }
                }
                else if (axisRoll < 6)
                {
                    offsetX = checked(offsetX - 2);
                }
                else
                {
                    offsetZ = checked(offsetZ - 2);
                }
                castOrigin = new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropFrom, "x")) + offsetX, RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropTo, "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.dropFrom, "z")) + offsetZ);
            }
            else
            {
                found = true;
            }
        }
        // The accepted hit point becomes the spawn position used by RandomTowerPlacement.
        this.rPosition = new Vector3(hit.point.x, hit.point.y, hit.point.z);
    }

    public virtual void RandomTowerPlacement(object id)
    {
        object spawned = null;
        Transform enemyPrefab = ReturnEnemy();
        // The turret is placed exactly on the found ground point with no rotation.
        spawned = UnityEngine.Object.Instantiate(enemyPrefab, new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.rPosition, "x")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.rPosition, "y")), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(this.rPosition, "z"))), Quaternion.identity);
        GameManager.cpuTurrets = checked(GameManager.cpuTurrets + 1);
        GameManager.enemiesFought = checked(GameManager.enemiesFought + 1);
        // The name is "cpuTurret" joined to id by the runtime addition operator, so an id of 3
        // gives "cpuTurret3".
        RuntimeServices.SetProperty(spawned, "name", RuntimeServices.InvokeBinaryOperator("op_Addition", "cpuTurret", id));
        object turretAI = UnityRuntimeServices.Invoke(spawned, "GetComponent", new object[] { typeof(CPUTurretAI) }, typeof(UnityEngine.MonoBehaviour));
        UnityRuntimeServices.Invoke(turretAI, "StoreHuntTime", new object[] { 1 }, typeof(UnityEngine.MonoBehaviour));
        // While the player is dead, the turret gets an empty target state and the method returns
        // before the roll, leaving GameManager.selectPlayer as it was.
        if (GameManager.playerDead)
        {
            UnityRuntimeServices.Invoke(turretAI, "SetTargetSelectState", new object[] { "" }, typeof(UnityEngine.MonoBehaviour));
            return;
        }
        // roll is in 1..9, so 1..5 (5 chances in 9) makes this turret target "player" and 6..9
        // leaves the target state empty.
        int roll = UnityEngine.Random.Range(1, 10);
        if (roll < 6)
        {
            GameManager.selectPlayer = true;
        }
        else
        {
            GameManager.selectPlayer = false;
        }
        if (!GameManager.selectPlayer)
        {
            UnityRuntimeServices.Invoke(turretAI, "SetTargetSelectState", new object[] { "" }, typeof(UnityEngine.MonoBehaviour));
        }
        else
        {
            UnityRuntimeServices.Invoke(turretAI, "SetTargetSelectState", new object[] { "player" }, typeof(UnityEngine.MonoBehaviour));
        }
    }

    public virtual Transform ReturnEnemy()
    {
        // Random.Range with ints excludes the upper bound, so roll is 1..4 and each of the four
        // prefabs is equally likely.
        int roll = UnityEngine.Random.Range(1, 5);
        switch (roll)
        {
            case 1:
            {
                return this.cpuPrefab1;
            }
            case 2:
            {
                return this.cpuPrefab2;
            }
            case 3:
            {
                return this.cpuPrefab3;
            }
            case 4:
            {
                return this.cpuPrefab4;
            }
        }
        return this.cpuPrefab2;
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    {
        this.yVelocity = 0;
    }

    // Warning: Only compiler internal code should call this method
    internal virtual object ___rPosition()
    {
        return this.rPosition;
    }
}
