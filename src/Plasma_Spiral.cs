/*
 * Responds to the Plasma_Spiral pickup event by firing two interleaved spirals from the Fireblast
 * ammo pool. Two coroutines run side by side, each firing 30 shots 0.03 seconds apart, so each
 * takes about 0.9 seconds. One spiral turns counterclockwise and the other clockwise.
 */
using UnityEngine;
using System.Collections;
using Pixelnest.BulletML;

public class Plasma_Spiral : MonoBehaviour
{
    public Pools pools;
    int volleys = 30;
    float speed = 30;

    void OnEnable()
    {
        EventManager.OnDropPickupEvent += LaunchSpiral;
    }

    void OnDisable()
    {
        EventManager.OnDropPickupEvent -= LaunchSpiral;
    }

    void LaunchSpiral(Drop_Control.Drop_TYPES type)
    {
        if (type == Drop_Control.Drop_TYPES.Plasma_Spiral)
        {
            StartCoroutine(ShootUp());
            StartCoroutine(ShootDown());
        }
    }

    IEnumerator ShootUp()
    {
        int i = 0;
        while (i < volleys)
        {
            GameObject obj = pools.GetObjectFromPool("Fireblast - Ammo");
            Quaternion qa = obj.transform.localRotation;
            // The integer step is 720/30 = 24 degrees, so 30 shots sweep two full turns.
            qa.eulerAngles = new Vector3(0, 0, (720 / volleys) * i);
            obj.transform.position = transform.position;
            obj.transform.localRotation = qa;
            obj.SetActive(true);
            obj.GetComponent<Rigidbody2D>().AddForce(Quaternion.AngleAxis(qa.eulerAngles.z, Vector3.forward) * Vector3.right * speed);
            yield return new WaitForSeconds(0.03f);
            i++;
        }
    }
    IEnumerator ShootDown()
    {
        int i = 0;
        while (i < volleys)
        {
            GameObject obj = pools.GetObjectFromPool("Fireblast - Ammo");
            Quaternion qa = obj.transform.localRotation;
            // The angle is negated to turn the other way. Reading eulerAngles.z back gives it in
            // the 0–360 range, so -24 comes back as 336, which points the same way.
            qa.eulerAngles = new Vector3(0, 0, (720 / volleys) * i) * (-1);
            obj.transform.position = transform.position;
            obj.transform.localRotation = qa;
            obj.SetActive(true);
            obj.GetComponent<Rigidbody2D>().AddForce(Quaternion.AngleAxis(qa.eulerAngles.z, Vector3.forward) * Vector3.right * speed);
            yield return new WaitForSeconds(0.03f);
            i++;
        }
    }
}
