/*
 * Coin pickup. SetPos eases the coin toward a spawn point, after which it drifts left under a
 * steady force. Touching the player awards the coin at once and stores the player. The coin is
 * then pulled onto the player and reset when it arrives. DroppedFromBoss skips the spawn glide.
 * Going off screen also resets it.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour
{
    public GameObject player;
    Vector3 spawnPosition;
    bool spawned = false;
    public bool spinBonus = true;

    public void SetPos(Vector3 spawnPosition)
    {
        StartCoroutine(GoToSpawn(spawnPosition));
    }

    IEnumerator GoToSpawn(Vector3 spawnPosition)
    {
        // Touching the player during the glide ends it early, because player stops being null.
        while (player == null && transform.position != spawnPosition && !spawned)
        {
            transform.position = Vector3.MoveTowards(transform.position, spawnPosition, Time.deltaTime * 2);
            yield return null;
        }
        spawned = true;
    }

    void Update()
    {
        if (spawned)
        {
            if (player != null && transform.position != player.transform.position)
            {
                // Zeroing velocity each frame cancels the drift force, so the 10 units per second
                // pull alone decides the path.
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * 10);
            }

            if (player != null && transform.position == player.transform.position)
                Reset();
            else
                GetComponent<Rigidbody2D>().AddForce(-Vector3.right / 2);
        }
    }

    void Reset()
    {
        // Parks the coin far away and clears its pickup state, so the pooled object can be reused
        // from scratch.
        transform.position = new Vector3(0, 100, 0);
        player = null;
        spawned = false;
        gameObject.SetActive(false);
    }

    void OnBecameInvisible()
    {
        Reset();
    }

    public void DroppedFromBoss(GameObject player)
    {
        spawned = true;
        this.player = player;
    }

    void OnTriggerEnter2D(Collider2D colliderr)
    {
        if (colliderr.tag == "Player" && player == null)
        {
            // Counted on touch, not on arrival. The player null check keeps one coin from counting
            // twice.
            LevelEvents.PickUpCoin(1);
            PrefsManager.Coins += 1;
            player = colliderr.gameObject;
            GetComponent<AudioSource>().Play();
        }
    }

}
