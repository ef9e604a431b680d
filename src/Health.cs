/*
 * Tracks hit points for the player, enemies and obstacles and handles damage, the hit flash and
 * death. Awake copies the inspector health into baseHealth, and Start then replaces health: the
 * player gets its armor upgrade level, and enemies get a value scaled by the saved difficulty.
 * Level state changes toggle the player's invulnerability. A death raises the level, score and
 * kill events before the object is switched off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    public bool isInvulnerable;
    public float baseHealth;
    public float health = 2;
    public GameObject effectOnDeath;
    public string soundOnDeath;
    SpriteRenderer sprite;
    Pools pools;
    /// <summary>
    /// Set when the player's health reaches zero; an end state reached while it is still false
    /// earns the survivor achievement.
    /// </summary>
    bool playerHit;
    private void Awake()
    {
        // Runs before Start, so baseHealth keeps the inspector value that GetHpBasedOnDifficulty
        // scales.
        baseHealth = health;
    }

    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        pools = GameObject.FindGameObjectWithTag("Pools").GetComponent<Pools>();
        if (tag == "Player")
        {
            Upgrade playerUpgrade = new Upgrade(Upgrade.Type.Armor.ToString());
            playerUpgrade.InitializeUsingPrefsData();
            health = playerUpgrade.CurrentUpgradeLevel;
            EventManager.UpdateHealthBar(health);
        }

        if (tag == "Enemy")
        {
            health = GetHpBasedOnDifficulty();
        }
    }

    private void OnEnable()
    {
        LevelEvents.OnStateUpdate += CheckForLevelState;
    }

    private void OnDisable()
    {
        LevelEvents.OnStateUpdate -= CheckForLevelState;
    }

    void CheckForLevelState(Level.LevelStates state)
    {
        if (tag == "Player")
        {
            // The player can be hurt only during waves and the boss fight. An end state with no
            // death reports the achievement and leaves invulnerability as it was; any other state
            // makes the player invulnerable.
            if (state == Level.LevelStates.waves || state == Level.LevelStates.boss)
            {
                isInvulnerable = false;
            }
            else if(state == Level.LevelStates.end && !playerHit)
            {
                Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_BORN_SURVIVOR, 100, (bool success) => { });
            }
            else
            {
                isInvulnerable = true;
            }
        }
    }

    public void TakeDamage(float damage)
    {
        if (!isInvulnerable)
        {
            health -= damage;

            // Every hit that gets through flashes the sprite, including the fatal one.
            StartCoroutine(Blink(0.05f, Color.white, 0.5f));
            if (tag == "Player")
            {
                EventManager.UpdateHealthBar(health);
                if (PrefsManager.Vibration)
                    Handheld.Vibrate();
                EventManager.BeginCameraShake(0.5f);
            }
            // A hit that leaves health at exactly 0 also counts as fatal.
            if (health <= 0)
            {
                EventManager.BeginCameraShake(0.3f);
                if (effectOnDeath != null)
                {
                    // The effect prefab's name is the pool key.
                    GameObject effect = pools.GetObjectFromPool(effectOnDeath.name);
                    effect.transform.position = transform.position;
                    effect.SetActive(true);
                }
                if (GetComponent<Score>())
                {
                    GetComponent<Score>().StartScoreUpdateEvent();
                }


                if (tag == "Player")
                {
                    if (!playerHit)
                    {
                        playerHit = true;
                    }
                    LevelEvents.FinishLevel(false);
                }
                if (tag == "Enemy")
                {
                    if (GetComponent<Boss>())
                    {
                        LevelEvents.BossDied();
                    }
                    // Reported with byPlayer true, so the level counts the kill without clearing
                    // the bullet hell achievement.
                    EventManager.ObjectDestroyed(gameObject, true);
                    PrefsManager.Kills++;
                }
                // Disabling the object also unsubscribes CheckForLevelState through OnDisable.
                gameObject.SetActive(false);
            }
        }


    }

    IEnumerator Blink(float blinkTime, Color blinkColor, float density)
    {
        // The player instead gets two seconds with its collider off and its sprite half
        // transparent, a grace period after each hit.
        if (tag == "Player")
        {
            GetComponent<Collider2D>().enabled = false;
            blinkTime = 2;
            density = 0;
            sprite.color = new Color(1, 1, 1, 0.5f);
        }
        // Enemies flash the material's _BlinkColor at half strength for 0.05 seconds; the player's
        // flash alpha is 0.
        blinkColor.a = density;
        Material material = sprite.material;
        material.SetColor("_BlinkColor", blinkColor);
        blinkColor.a = (blinkColor.a == 1) ? 0f : 1f;
        yield return new WaitForSeconds(blinkTime);
        blinkColor.a = 0;
        material.SetColor("_BlinkColor", blinkColor);
        if (tag == "Player")
        {
            sprite.color = new Color(1, 1, 1, 1f);
            GetComponent<Collider2D>().enabled = true;
        }
    }

    public void SetInvulnerability(bool arg)
    {
        isInvulnerable = arg;
    }

    /// <summary>
    /// Enemies and obstacles that leave the view are switched off, which returns pooled ones; the
    /// player's ship may pass the screen's edge under the finger, so it and its defender stay.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (tag == "Enemy" || tag == "Obstacle")
            gameObject.SetActive(false);
    }

    public float GetHpBasedOnDifficulty()
    {
        // Computes base times one plus ten times difficulty, so base 2 at difficulty 0.1 gives 2 +
        // 2 × 1 = 4.
        return baseHealth + baseHealth *(10 * PrefsManager.Difficulty);
    }
}
