/*
 * Deals damage on every physics step while a target stays in the trigger. Player lasers hit
 * NPC-tagged objects and enemy lasers hit the player. Obstacles only log a message.
 */
using UnityEngine;

public class LaserControl : MonoBehaviour
{
    public float ammo_Damage = 1;
    public float ticTime = 0.1f;

    void OnTriggerStay2D(Collider2D colliderr)
    {
        if ((colliderr.tag == "NPC" && tag == "Player_Ammo") || (colliderr.tag == "Player" && tag == "Enemy_Ammo"))
        {
            colliderr.GetComponent<Health>().TakeDamage(ammo_Damage);
        }

        if (colliderr.tag == "Obstacle")
        {
            print("killing obstacle");
        }
    }
}
