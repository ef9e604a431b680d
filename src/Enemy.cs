/*
 * Drives one enemy ship: a spawner pattern launches it with a velocity, it turns each frame to
 * match its travel, and it starts a repeating attack cycle once it enters the camera view. The
 * cycle chains coroutines. AttackCooldown waits, then BuildUp shows pooled charge effects at each
 * bullet source for half a second. LaunchPattern then fires the BulletML patterns, or with no
 * sources switches a child laser on for two seconds, and finally restarts AttackCooldown with a
 * 100 second wait. A ship that leaves the view alive is reported as removed without a player kill
 * and switched off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Spawners pick this ship only when this value is at or below their difficulty.
    /// </summary>
    public float unlockDifficulty;

    public enum Types
    {
        Fighter,
        Frigate,
        Cruiser,
        Turret
    }

    public Types type;
    public bool willAttack = false;
    public bool canAttack = false;
    /// <summary>
    /// All three flags must be true when the ship becomes visible for the attack cycle to start;
    /// willAttack comes from InitializeShip.
    /// </summary>
    public bool allowedToAttack = true;

    private Vector3 previousPos;

    public GameObject buildUpEffect;
    public TextAsset[] shootingPatterns;

    private float yDir = 1f;
    private Vector2 screenTop;
    private Vector2 screenBot;

    //Difficulty
    private float gameDifficulty;
    /// <summary>
    /// Scales the delay before the first attack after the ship appears; OnBecameVisible turns it
    /// into seconds.
    /// </summary>
    public float rof = 2f;

    //Pool reference
    Pools pools;

    //Bullets parsing
    public Pixelnest.BulletML.BulletSourceScript[] bulletSource = null;

    // Use this for initialization
    void Start()
    {
        previousPos = transform.position;
        pools = GameObject.FindGameObjectWithTag("Pools").GetComponent<Pools>();
        gameDifficulty = BulletMLLib.GameManager.GameDifficulty();

        //Getting box boundings
        screenTop = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
        screenTop.y -= GetComponent<Collider2D>().bounds.max.y;
        screenBot = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        screenBot.y -= GetComponent<Collider2D>().bounds.min.y;


        // Turrets have no movement coroutine of their own.
        if (type == Types.Fighter)
        {
            StartCoroutine(FighterCoroutine());
        }
        if (type == Types.Frigate)
        {
            StartCoroutine(FrigateCoroutine());
        }
        if (type == Types.Cruiser)
        {
            StartCoroutine(CruiserCoroutine());
        }

        //Check if user added patterns to this game object
        try
        {
            // Pattern i goes to source i. If either array is null, or there are fewer patterns
            // than sources, the exception is swallowed and the remaining sources keep the file
            // they already had.
            for (int i = 0; i < bulletSource.Length; i++)
            {
                bulletSource[i].xmlFile = shootingPatterns[i];
            }
        }
        catch
        {
            //ignore if no patterns was found
        }
    }

    public void InitializeShip(bool willAttack, Vector2 direction)
    {
        this.willAttack = willAttack;
        // Sets the rigidbody velocity directly, so the ship drifts at this speed until something
        // else changes it; spawner patterns pass a leftward vector.
        GetComponent<Rigidbody2D>().velocity = direction;
    }


    /// <summary>
    /// A ship still above zero health has left the screen rather than been shot, so it is reported
    /// with byPlayer false. Level counts it as destroyed but clears its bullet hell achievement
    /// flag. Ships that were killed were already handled by Health.
    /// </summary>
    private void OnBecameInvisible()
    {
        //Checking if game object should be destroyed or attack
        if (!(GetComponent<Health>().health <= 0))
        {
            //Destroy enemy
            EventManager.ObjectDestroyed(gameObject, false);
            gameObject.SetActive(false);
        }
    }

    private void OnBecameVisible()
    {
        //Firing
        canAttack = true;
        if (bulletSource != null)
        {
            if (canAttack && willAttack && allowedToAttack)
            {
                if (type == Types.Fighter)
                {
                    // Fighters wait rof minus rof divided by a factor from 2 to 4, so with rof 2
                    // the wait is between 1 and 1.5 seconds; other ships with bullet sources wait
                    // a fixed second.
                    StartCoroutine(AttackCooldown(rof - (rof / Random.Range(2f, 4f))));
                }
                else
                {
                    StartCoroutine(AttackCooldown(1f));
                }
                canAttack = false;
            }
        }
        else
        {
            if (canAttack && willAttack && allowedToAttack)
            {
                // Ships without bullet sources wait a random time between 0 and rof before the
                // laser build-up.
                StartCoroutine(AttackCooldown(rof - Random.Range(rof, 0f)));
                canAttack = false;
            }
        }
    }

    void Update()
    {
        // dir points from the current position back to the last one, so a ship moving left gets
        // dir along +x and an angle of 0; a ship that has not moved keeps its rotation.
        Vector3 dir = previousPos - gameObject.transform.position;
        // Calcs and sets angle to face towards velocity
        if (dir != Vector3.zero)
        {
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        previousPos = transform.position;
    }

    IEnumerator AttackCooldown(float timer)
    {
        yield return new WaitForSeconds(timer);
        StartCoroutine(BuildUp());
    }

    IEnumerator BuildUp()
    {
        // Spawns one pooled build-up effect per bullet source, parented to the ship so it travels
        // with it; ships without sources spawn none and only wait.
        for (int i = 0; bulletSource != null && i < bulletSource.Length; i++)
        {
            GameObject buildUp = pools.GetObjectFromPool(buildUpEffect.name);
            buildUp.transform.parent = transform;
            if (bulletSource != null)
            {
                buildUp.transform.position = bulletSource[i].transform.position;
            }
            buildUp.SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(LaunchPattern());
    }

    IEnumerator LaunchPattern()
    {
        if (bulletSource != null)
        {
            foreach (Pixelnest.BulletML.BulletSourceScript source in bulletSource)
            {
                // Every source's pattern is started before any is waited on, so all sources fire
                // together.
                source.ParsePattern(false);
            }
        }
        else
        {
            // With no bullet sources the ship fires through the Laser_Turret_Control in its
            // children, which stays on for two seconds.
            GetComponentInChildren<Laser_Turret_Control>().startLaser = true;
            yield return new WaitForSeconds(2f);
            GetComponentInChildren<Laser_Turret_Control>().startLaser = false;
        }
        if (bulletSource != null)
        {
            // Waits one frame at a time until every source reports IsEnded before the next
            // cooldown begins.
            foreach (Pixelnest.BulletML.BulletSourceScript source in bulletSource)
            {
                //waiting until pattern is finished
                while (!source.IsEnded)
                {
                    yield return null;
                }
            }
        }
        // After each volley the cycle repeats only after 100 seconds.
        StartCoroutine(AttackCooldown(100));
        yield return null;
    }

    IEnumerator FighterCoroutine()
    {
        //Setting a minimum and maximum screen position for ship
        Vector3 screenMinX = Camera.main.ViewportToWorldPoint(new Vector3(0, transform.position.y, 0));
        yield return null;
    }

    IEnumerator FrigateCoroutine()
    {
        //Setting a minimum and maximum screen position for ship
        Vector3 screenMinX = Camera.main.ViewportToWorldPoint(new Vector3(0, transform.position.y, 0));
        yield return null;
    }

    IEnumerator CruiserCoroutine()
    {
        //Setting a minimum and maximum screen position for ship
        Vector3 screenMinX = Camera.main.ViewportToWorldPoint(new Vector3(0, transform.position.y, 0));
        yield return null;
    }
}
