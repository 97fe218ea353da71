/*
 * Explodes a tank bomb on its first collision. It spawns an explosion effect 2 units above the
 * contact, damages nearby turrets and players, then destroys itself. Start sets the damage from
 * GameManager.sel_diff: 40, 60, 80 or 100 for levels 1 to 4, and 60 for any other value. Damage
 * falls off linearly from the contact point to each collider's bounds, reaching 0 at
 * explosionRadius.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class explodeAI : MonoBehaviour
{
    public Transform explosionBombPrefab;

    //intial explosion radius of tank bomb
    public float explosionRadius;

    //intiial explosion damage for tank bomb
    public float explosionDamage;

    public explodeAI()
    {
        this.___initializer();
    }

    public virtual void Start()
    {
        int difficulty = GameManager.sel_diff;
        switch (difficulty)
        {
            case 1:
            {
                //easy (less damage)
                this.explosionDamage = 40;
                return;
            }
            case 2:
            {
                //medium
                this.explosionDamage = 60;
                return;
            }
            case 3:
            {
                //expert (more damage)
                this.explosionDamage = 80;
                return;
            }
            case 4:
            {
                //insane (even more damage)
                this.explosionDamage = 100;
                return;
            }
        }

        this.explosionDamage = 60;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Only the first contact point is used for both the effect and the blast centre.
        object contact = collision.contacts[0];
        object contactPoint = RuntimeServices.GetProperty(contact, "point");

        Instantiate(this.explosionBombPrefab, new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(contactPoint, "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(contactPoint, "y"), 2)), RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(contactPoint, "z"))), Quaternion.identity);
        Collider[] colliders = Physics.OverlapSphere((Vector3)contactPoint, this.explosionRadius);
        int index = 0;
        for (int count = colliders.Length; index < count; index = checked(index + 1))
        {
            // Objects whose names lack "project" are skipped before any damage is worked out.
            if ((colliders[index].gameObject).name.IndexOf("project") <= -1)
            {
                continue;
            }
            Vector3 closestPoint = colliders[index].ClosestPointOnBounds((Vector3)contactPoint);
            float distance = Vector3.Distance(closestPoint, (Vector3)contactPoint);
            // Damage falls off linearly with distance. For example, with radius 180 and distance
            // 45 the factor is 0.75, which at 60 damage gives 45; a distance at or beyond the
            // radius gives 0.
            float damage = 1 - Mathf.Clamp01(distance / this.explosionRadius);
            damage = damage * this.explosionDamage;
            damage = Mathf.Round(damage);
            // Beyond "project", a name must also contain "turret" or "player" to receive
            // ApplyDamage.
            if ((colliders[index].gameObject).name.IndexOf("turret") > -1 || (colliders[index].gameObject).name.IndexOf("player") > -1)
            {
                //cpu tank turrets take explosion damage
                (colliders[index]).gameObject.SendMessage("ApplyDamage", damage);
            }
        }
        // The bomb is removed once damage has been sent, so it explodes only once.
        Destroy(base.gameObject);
    }

    public virtual void Main()
    {
    }

    // Warning: Only compiler internal code should call this method
    internal virtual void ___initializer()
    {

        this.explosionRadius = 180;
        // Start overwrites explosionDamage in every case, so this 100 is replaced before any
        // collision.
        this.explosionDamage = 100;
    }
}
