/*
 * Combat controller for a gate boss, built on Boss and Health. Once Boss reports Ready, the gate
 * makes the reactors vulnerable, starts the body turrets once, and begins a phase cycle. Each
 * phase fires a turret pair for 20 seconds, stops it, pauses, advances the phase and calls Behave
 * again. When both reactor objects are inactive, the shield drops for 10 seconds while the core
 * turret fires. After that, the reactors return at full HP and the shield and reactors grow back.
 */
using UnityEngine;
using System.Collections;
using Pixelnest.BulletML;

public class Gate : MonoBehaviour
{
    public enum Phase { TurretFire, ReactorFire, TurretFireAimed }
    public enum State { Idle, Combat, Dead }
    public Phase phase;
    public State state;

    public BulletSourceScript turretTop_1;
    public BulletSourceScript turretTop_2;
    public BulletSourceScript turretBot_1;
    public BulletSourceScript turretBot_2;

    public BulletSourceScript turretReactorTop;
    public BulletSourceScript turretReactorBot;

    public SpriteRenderer turretCoreOutline;

    public BulletSourceScript turretCore;
    bool shieldUp = true;
    float shieldDownTime = 10;

    bool bodyTurretsActive;
    public BulletSourceScript turretBody_1;
    public BulletSourceScript turretBody_2;

    public Health reactorTopHealth;
    public Health reactorBotHealth;
    public float reactorHP;

    public GameObject shield;

    Health health;
    Boss boss;
    Animator animator;

    void Awake()
    {
        health = GetComponent<Health>();
        boss = GetComponent<Boss>();
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        // The reactor HP is captured once, so every later shield cycle restores the same
        // difficulty-based value.
        reactorHP = reactorBotHealth.GetHpBasedOnDifficulty();
    }

    void Update()
    {
        // Combat is entered once, because state is never set back to Idle here, so the Behave
        // chain is started only from this point.
        if (boss.state == Boss.States.Ready && state == State.Idle)
        {
            if (reactorBotHealth.isInvulnerable && reactorTopHealth.isInvulnerable)
            {
                reactorBotHealth.isInvulnerable = false;
                reactorTopHealth.isInvulnerable = false;
            }
            state = State.Combat;
            Behave();
            if (!bodyTurretsActive)
            {
                bodyTurretsActive = true;
                turretBody_1.ParsePattern(false);
                turretBody_2.ParsePattern(false);
            }
        }

        // The shieldUp flag keeps this from starting another timer while the shield is already
        // down.
        if (!reactorTopHealth.gameObject.activeSelf && !reactorBotHealth.gameObject.activeSelf && shieldUp)
        {
            shieldUp = false;
            StartCoroutine(ShieldDownTimer());
            StartCoroutine(ChangeOpacity(1));
        }
    }

    void Behave()
    {
        // These are separate ifs, but phase changes only inside later callbacks, so each call
        // fires exactly one branch.
        if (phase == Phase.TurretFire)
        {
            turretTop_1.ParsePattern(false);
            turretBot_1.ParsePattern(false);
            StartCoroutine(boss.Wait(20f, delegate (bool hold)
           {
               if (hold)
               {
                   turretTop_1.IsEnded = true;
                   turretBot_1.IsEnded = true;
                   StartCoroutine(boss.Wait(4, delegate (bool wait)
                  {
                      if (wait)
                      {
                          phase = Generic.Next<Phase>(phase);//Cycle to next phase
                          Behave();
                      }
                  }));
               }
           }));
        }

        if (phase == Phase.ReactorFire)
        {
            turretReactorTop.ParsePattern(false);
            turretReactorBot.ParsePattern(false);
            StartCoroutine(boss.Wait(20f, delegate (bool hold)
           {
               if (hold)
               {
                   turretReactorTop.IsEnded = true;
                   turretReactorBot.IsEnded = true;
                   StartCoroutine(boss.Wait(4, delegate (bool wait)
                  {
                      if (wait)
                      {
                          phase = Generic.Next<Phase>(phase);//Cycle to next phase
                          Behave();
                      }
                  }));
               }
           }));
        }

        if (phase == Phase.TurretFireAimed)
        {
            turretTop_2.ParsePattern(false);
            turretBot_2.ParsePattern(false);
            StartCoroutine(boss.Wait(20f, delegate (bool hold)
           {
               if (hold)
               {
                   // Here the turrets keep firing through the extra 6 seconds and stop just before
                   // the phase changes, with no pause after stopping.
                   StartCoroutine(boss.Wait(6, delegate (bool wait)
                  {
                      if (wait)
                      {
                          turretTop_2.IsEnded = true;
                          turretBot_2.IsEnded = true;
                          phase = Generic.Next<Phase>(phase);//Cycle to next phase
                          Behave();
                      }
                  }));
               }
           }));
        }
    }

    IEnumerator ShieldDownTimer()
    {
        // The shield is scaled to zero so that Appear can grow it back from nothing.
        shield.transform.localScale = new Vector3(0, 0, 1);
        shield.SetActive(false);

        turretCore.ParsePattern(false);

        yield return new WaitForSeconds(shieldDownTime);

        turretCore.IsEnded = true;

        // Health is restored before the reactors are re-enabled, so they come back at full HP.
        reactorBotHealth.health = reactorHP;
        reactorTopHealth.health = reactorHP;

        reactorBotHealth.gameObject.SetActive(true);
        reactorTopHealth.gameObject.SetActive(true);

        shield.SetActive(true);
        shieldUp = true;

        StartCoroutine(Appear(shield.transform));
        StartCoroutine(Appear(reactorBotHealth.transform));
        StartCoroutine(Appear(reactorTopHealth.transform));
        StartCoroutine(ChangeOpacity(0));
    }

    IEnumerator Appear(Transform trans)
    {
        // Grows at 0.5 per second on each axis. It ends when y is exactly 1, which MoveTowards
        // reaches exactly, so a full grow from 0 takes 2 seconds.
        while (trans.localScale.y != 1f)
        {
            trans.localScale = Vector3.MoveTowards(trans.localScale, new Vector3(1, 1, 1), Time.deltaTime / 2);
            yield return null;
        }
    }



    IEnumerator ChangeOpacity(float value)
    {
        Color newColor = turretCoreOutline.color;

        // Lerp only approaches the target, so the loop stops within 0.01 of it and the lines after
        // it snap the alpha exactly.
        while (Mathf.Abs(turretCoreOutline.color.a - value) > 0.01f)
        {
            newColor.a = Mathf.Lerp(turretCoreOutline.color.a, value, Time.deltaTime * 2);
            turretCoreOutline.color = newColor;
            yield return null;
        }
        newColor.a = value;
        turretCoreOutline.color = newColor;
    }
    void OnDisable()
    {
        // Only a disable with zero or less health reports the achievement progress.
        if (health.health <= 0)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, delegate (bool success)
            {
            });
        }
    }
}
