/*
 * Responds to the Fireblast pickup event by firing a full ring of pooled shots from its position.
 * All 20 shots are placed, rotated and pushed in the same frame, since the loop has no yield
 * inside it.
 */
using UnityEngine;
using System.Collections;
using Pixelnest.BulletML;

public class Fireblast : MonoBehaviour
{
    public Pools pools;
    int volleys = 20;
    float speed = 20;

    void OnEnable()
    {
        EventManager.OnDropPickupEvent += LaunchBlast;
    }

    void OnDisable()
    {
        EventManager.OnDropPickupEvent -= LaunchBlast;
    }

    /// <summary>
    /// Every drop event reaches this handler, but only the Fireblast type starts the ring.
    /// </summary>
    void LaunchBlast(Drop_Control.Drop_TYPES type)
    {
        if (type == Drop_Control.Drop_TYPES.Fireblast)
        {
            StartCoroutine(Blast());
        }
    }

    IEnumerator Blast()
    {
        int i = 0;
        while (i < volleys)
        {
            GameObject obj = pools.GetObjectFromPool("Fireblast - Ammo");
            Quaternion qa = obj.transform.localRotation;
            // Integer division gives 360/20 = 18 degrees per shot, one full turn over the volley.
            qa.eulerAngles = new Vector3(0, 0, (360 / volleys) * i);
            obj.transform.position = transform.position;
            obj.transform.localRotation = qa;
            obj.SetActive(true);
            // Each shot is pushed along its own rotated x axis. The force is applied once, so
            // speed sets the initial kick.
            obj.GetComponent<Rigidbody2D>().AddForce(Quaternion.AngleAxis(qa.eulerAngles.z, Vector3.forward) * Vector3.right * speed);
            i++;
        }
        yield return null;
    }

}
