/*
 * A pickup that drifts left when spawned and flips horizontally while idle. On first contact with
 * the Player it reports its type through EventManager, plays its sound, and hides. It then moves
 * toward the player until it is destroyed 0.241 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Drop_Control : MonoBehaviour {

    public enum Drop_TYPES { Plasma_Spiral, Fireblast, Overdrive };

    public bool spinBonus = true;
    public Drop_TYPES dropType;

    private float value;
    private bool isTriggered = false;
    private GameObject player;

    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 5);
    }

    void Update()
    {
        if (player != null)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, Time.deltaTime * 5);
        }

        // Cosine of unscaled time swings the x scale between -1.3 and 1.3, so the flip keeps going
        // even when timeScale is 0.
        if (spinBonus && !isTriggered)
            transform.localScale = new Vector2(Mathf.Cos(Time.unscaledTime) * 1.3f, 1.3f);
    }



    void OnTriggerEnter2D(Collider2D colliderr)
    {
        // isTriggered turns any later overlap into a no-op, so each drop reports only once.
        if (colliderr.tag == "Player" && isTriggered == false)
        {
            isTriggered = true;
            EventManager.PickUpDrop(dropType);
            player = colliderr.gameObject;

            GetComponent<AudioSource>().Play();

            StartCoroutine(WaitFor(0.241f));
        }
    }

    IEnumerator WaitFor(float seconds)
    {
        // Zero scale hides the drop while its sound plays. Update stops resetting the scale
        // because isTriggered is already set.
        transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }
}
