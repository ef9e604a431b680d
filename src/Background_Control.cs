/*
 * Scrolls a background tile left at a fixed speed and keeps an endless strip going. When the main
 * camera's trigger enters a tile, a copy is placed right next to it on the right. When the camera
 * leaves a tile, that tile is destroyed ten seconds later.
 */
using System.Collections;
using UnityEngine;

public class Background_Control : MonoBehaviour {

    public float camera_SPD = -2.0f;
    public bool spawnNew = true;

    void OnTriggerEnter2D(Collider2D colliderr)
    {
        if (colliderr.tag == "MainCamera" && spawnNew == true)
        {
            // The x position mirrors the tile's centre across its right edge, so the copy sits
            // flush. For example, with the centre at 0 and bounds.max.x at 5, the copy goes to 10.
            // The clone also carries spawnNew, so it can spawn the next tile in turn.
            GameObject temp = Instantiate(gameObject, new Vector3( GetComponent<Collider2D>().bounds.max.x * 2 - transform.position.x,
                                                                   transform.position.y,
                                                                   transform.position.z),
                                                                   transform.rotation);
            temp.name = gameObject.name;
            temp.transform.SetParent(transform.parent);
            temp.transform.localScale = transform.localScale;
        }
    }

    void OnTriggerExit2D(Collider2D colliderr)
    {
        if (colliderr.tag == "MainCamera")
        { 
            StartCoroutine(DieInSeconds());
        }
    }

    IEnumerator DieInSeconds()
    {
        yield return new WaitForSeconds(10);
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        // With the default camera_SPD of -2, the tile moves 2 units per second toward negative x.
        transform.position += Vector3.right * Time.deltaTime * camera_SPD;
    }
}
