/*
 * Spins the object one full turn per second around z.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(Vector3.forward, 360 * Time.deltaTime);
    }
}
