/*
 * Coroutines that script a boss's movement, driven through a shared state field. Spawn slides the
 * boss in and sets Ready. Each later routine sets Running, runs until its duration ends or its
 * target is reached, then calls its callback with true. Callers such as Gate chain routines
 * through these callbacks. Several routines set Ready again at the end, while ResetRotation,
 * TrackPlayer and NoidMovement leave the state at Running. Update reveals damage spots as health
 * falls.
 */
using UnityEngine;
using System.Collections;
using Pixelnest.BulletML;
using System.Collections.Generic;

public class Boss : MonoBehaviour
{
    public enum States { Spawning, Ready, Running, Dead }
    public float unlockDifficulty;
    /// <summary>
    /// Starts as Spawning, the enum's default value, and stays so until Spawn reaches its mark.
    /// </summary>
    public States state;

    [SerializeField]
    public GameObject[] damageSpots;

    Health health;

    void Awake()
    {
        health = GetComponent<Health>();
    }

    void Start()
    {
        StartCoroutine(Spawn());
    }

    void Update()
    {
        if (damageSpots.Length > 0)
        {
            for (int i = 0; i < damageSpots.Length; i++)
            {
                // Health is mapped onto the spot count, and every spot whose index is above that
                // value is switched on. Spots are only ever enabled here. With 4 spots and 100 max
                // HP, at 50 HP the value is 2, so spot 3 shows. At 25 HP spots 2 and 3 show. At
                // full HP none do.
                if (i > map(health.health, 0, health.GetHpBasedOnDifficulty(), 0, damageSpots.Length) && !damageSpots[i].activeSelf)
                    damageSpots[i].SetActive(true);

            }
        }

    }

    float map01(float value, float min, float max)
    {
        return (value - min) * 1 / (max - min);
    }

    /// <summary>
    /// Linear remap from one range to another. For example, 30 in 0..120 mapped to 0..4 gives 0 +
    /// 30*4/120 = 1.
    /// </summary>
    float map(float value, float leftMin, float leftMax, float rightMin, float rightMax)
    {
        float leftSpan = leftMax - leftMin;
        float rightSpan = rightMax - rightMin;

        return rightMin + ((value - leftMin) * rightSpan / leftSpan);
    }

    public IEnumerator MoveToScreenPosition(float x, float y, float speed, System.Action<bool> callback)
    {
        state = States.Running;
        // x and y are viewport fractions, where 0..1 spans the screen.
        Vector3 desiredPosition = Camera.main.ViewportToWorldPoint(new Vector3(x, y, 0));

        // The loop ends on exact equality. This works because MoveTowards lands exactly on the
        // target once it is within one step.
        while (transform.position != desiredPosition)
        {
            transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * speed);
            yield return null;
        }
        // The callback runs while the state is still Running. Any routine it starts synchronously
        // has its Running state overwritten by the next line.
        callback(true);
        state = States.Ready;
    }

    /// <summary>
    /// Slerp only approaches the target, so the loop ends once the rotation equals it within the
    /// quaternion comparison's tolerance, from either side of zero. This routine never sets state
    /// back to Ready.
    /// </summary>
    public IEnumerator ResetRotation(System.Action<bool> callback)
    {
        state = States.Running;
        Quaternion target = Quaternion.AngleAxis(0, Vector3.forward);
        while (transform.rotation != target)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * 5);
            yield return null;
        }
        callback(true);
    }

    public IEnumerator TrackPlayer(float duration, float rotationSpeed)
    {
        state = States.Running;
        // The player is looked up once by tag, before the loop starts.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        while (duration > 0)
        {
            duration -= Time.deltaTime;
            Vector3 dir = transform.position - player.transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // The target angle is that of the vector from the player to the boss. RotateTowards
            // turns at most rotationSpeed degrees per second toward it.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.AngleAxis(angle, Vector3.forward), Time.deltaTime * rotationSpeed);
            yield return null;
        }
    }

    public IEnumerator RotateAroundSelf(float duration, float speed, System.Action<bool> callback)
    {
        state = States.Running;
        while (duration > 0)
        {
            duration -= Time.deltaTime;
            // speed is in degrees per second around the z axis.
            transform.Rotate(Vector3.forward * Time.deltaTime * speed);
            yield return null;
        }
        callback(true);
        state = States.Ready;
    }

    /// <summary>
    /// The starting velocity is random, 1 to 2 on each axis, and a bounce turns its axis to that
    /// value times speed. Bounce bands are x 0.2–0.9 and y 0.3–0.8 of the viewport. The check
    /// repeats every frame while the boss is outside a band, shaking the camera each time.
    /// </summary>
    public IEnumerator NoidMovement(float duration, float speed, System.Action<bool> callback)
    {
        state = States.Running;
        Rigidbody2D rig = GetComponent<Rigidbody2D>();
        rig.velocity = new Vector2(Random.Range(1f, 2), Random.Range(1f, 2));
        Vector2 velo = rig.velocity;
        // The bounce speed is fixed here from the first random velocity, so every bounce restores
        // the same magnitude on that axis.
        Vector2 savedVelocity = velo * speed;
        while (duration > 0)
        {
            transform.Rotate(Vector3.forward * Time.deltaTime * 500);
            Vector3 objToScreenPosition = Camera.main.WorldToViewportPoint(transform.position);
            if (objToScreenPosition.x > 0.9f || objToScreenPosition.x < 0.2f)
            {
                velo = rig.velocity;
                if (objToScreenPosition.x > 0.9f)
                {
                    velo.x = -savedVelocity.x;
                }
                if (objToScreenPosition.x < 0.2f)
                {
                    velo.x = savedVelocity.x;
                }
                rig.velocity = velo;
                EventManager.BeginCameraShake(0.3f);
            }
            if (objToScreenPosition.y > 0.8f || objToScreenPosition.y < 0.3f)
            {
                velo = rig.velocity;
                if (objToScreenPosition.y > 0.8f)
                {
                    velo.y = -savedVelocity.y;
                }
                if (objToScreenPosition.y < 0.3f)
                {
                    velo.y = savedVelocity.y;
                }
                rig.velocity = velo;
                EventManager.BeginCameraShake(0.3f);
            }
            duration -= Time.deltaTime;
            yield return null;
        }
        callback(true);
        // Velocity is zeroed after the callback runs, which overwrites any velocity the callback
        // set synchronously.
        rig.velocity = Vector2.zero;
    }

    public IEnumerator Spawn()
    {
        Vector3 target = Camera.main.ViewportToWorldPoint(new Vector2(0.7f, 0.5f));
        // One long camera shake is started as the boss slides in at 2 units per second. The boss
        // stops at 70% across and halfway up the viewport.
        EventManager.BeginCameraShake(11);
        while (transform.position != target)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 2);
            yield return null;
        }
        state = States.Ready;
    }

    public IEnumerator TopDownMovement(float duration, float speed, System.Action<bool> callback)
    {
        state = States.Running;
        // The target keeps the boss's x, starts at y = 1, and flips between 1 and -1 each time the
        // boss lands exactly on it. This makes the boss sweep up and down.
        Vector3 target = new Vector3(1f, 1f, transform.position.z);
        target.x = transform.position.x;
        while (duration > 0)
        {
            if (transform.position.y == 1f || transform.position.y == -1f)
            {
                target.y *= -1;
            }
            transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
            duration -= Time.deltaTime;
            yield return null;
        }
        callback(true);
        state = States.Ready;
    }

    public IEnumerator FreeMovement(float duration, float speed, System.Action<bool> callback)
    {
        state = States.Running;
        Vector3 target = GetRandomWorldPosOnScreen();
        while (duration > 0)
        {
            if (transform.position != target)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
            }
            else
            {
                // A new random target is chosen only in the frame after the old one is reached, so
                // the boss pauses for one frame.
                target = GetRandomWorldPosOnScreen();
            }

            duration -= Time.deltaTime;
            yield return null;
        }
        callback(true);
        state = States.Ready;
    }

    public IEnumerator Wait(float duration, System.Action<bool> callback)
    {
        state = States.Running;
        while (duration > 0)
        {
            duration -= Time.deltaTime;
            // Counts down by real frame time only. Gate uses this routine to time its phases,
            // nesting a new Wait inside the callback.
            yield return null;
        }
        callback(true);
        state = States.Ready;
    }

    public Vector3 GetRandomWorldPosOnScreen()
    {
        // Dividing 1.2..8.5 by 10 keeps the point between 12% and 85% of the viewport on each
        // axis, 10 units in front of the camera.
        return Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(1.2f, 8.5f) / 10, Random.Range(1.2f, 8.5f) / 10, 10));
    }
}
