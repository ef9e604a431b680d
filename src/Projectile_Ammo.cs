/*
 * Pushes a pooled shot forward along its facing each time it is enabled.
 */
using UnityEngine;

public class Projectile_Ammo : MonoBehaviour
{
    Ammo ammo_Parameters;

    void Awake()
    {
        // The Ammo component is cached in Awake, so OnEnable can read ammo_Speed.
        ammo_Parameters = GetComponent<Ammo>();
    }

    void OnEnable()
    {
        GetComponent<Rigidbody2D>().AddForce(transform.right * ammo_Parameters.ammo_Speed);
    }
}
