/*
 * Shared projectile behaviour for player and enemy shots, told apart by tag. A trigger hit on a
 * valid target deals damage through the target's Health, shows a pooled hit effect and plays a
 * random hit sound. Enemy shots are then handed back through BulletScript.RemoveBullet. Player
 * shots are disabled once the sound ends. Leaving the screen follows the same split, and OnDisable
 * restores the collider so a pooled shot starts clean on reuse.
 */
using System;
using UnityEngine;
using Pixelnest.BulletML;

public class Ammo : MonoBehaviour
{
    public Vector2 direction;
    public float ammo_Speed = 1f;
    public float ammo_Damage = 1f;
    Animator animator;
    Transform transform;
    public GameObject hitEffect;
    public AudioClip[] hitSfxs;
    Pools pools;


    void Start()
    {
        animator = GetComponent<Animator>();
        transform = GetComponent<Transform>();
        pools = GameObject.FindGameObjectWithTag("Pools").GetComponent<Pools>();
    }

    public void DeactivateMe()
    {
        // Parks the shot far off screen. Only player ammo is also disabled here; objects with
        // other tags are just moved.
        transform.position = new Vector2(0, 100);
        if (tag == "Player_Ammo")
            gameObject.SetActive(false);
    }



    void OnDisable()
    {
        // Undoes the collider disable from DealDamage, and CancelInvoke drops any pending
        // DeactivateMe, so a reused shot can hit again straight away.
        GetComponent<Collider2D>().enabled = true;
        CancelInvoke();
    }

    void OnBecameInvisible()
    {
        if (tag == "Enemy_Ammo")
            GetComponent<BulletScript>().RemoveBullet();
        else
            Invoke("DeactivateMe", 0);

    }

    void OnTriggerEnter2D(Collider2D colliderr)
    {
        // Obstacles stop shots of either tag. Player ammo hits only Enemy tags, and enemy ammo
        // hits Player or Defender tags.
        if ((colliderr.tag == "Enemy" && tag == "Player_Ammo") ||
            colliderr.tag == "Obstacle" ||
            (colliderr.tag == "Player" && tag == "Enemy_Ammo") ||
            (colliderr.tag == "Defender" && tag == "Enemy_Ammo"))
        {
            DealDamage(ammo_Damage, colliderr.gameObject);
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }


    void DealDamage(float dmg, GameObject target)
    {
        target.GetComponent<Health>().TakeDamage(ammo_Damage);
        // The hit effect is fetched from Pools by the prefab's name, so the pool must hold an
        // entry under that name.
        GameObject hits = pools.GetObjectFromPool(hitEffect.name);
        hits.transform.position = transform.position;
        hits.SetActive(true);

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1.
        // hitSfxs needs at least one clip.
        GetComponent<AudioSource>().clip = hitSfxs[UnityEngine.Random.Range(0, hitSfxs.Length)];
        GetComponent<AudioSource>().Play();

        if (tag == "Enemy_Ammo")
            GetComponent<BulletScript>().RemoveBullet();
        else if (tag == "Player_Ammo")
        {
            // A player shot stays, stopped and harmless, until its hit sound has played.
            GetComponent<Collider2D>().enabled = false;
            Invoke("DeactivateMe", GetComponent<AudioSource>().clip.length);
        }
    }
}
