/*
 * Schedules enemy waves for the current Level, which it receives from OnNewLevelCreate, and reacts
 * to each state change from OnStateUpdate. In the waves state each ship class with an unlocked
 * prefab gets its own self-restarting spawner coroutine. Every run of a spawner takes one wave off
 * the level's shared counter, then spawns a random pattern of a random unlocked ship. The boss
 * state stops those coroutines and places one boss; any other state only stops them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    private Level level;
    /// <summary>
    /// Overwritten in Start from BulletMLLib.GameManager.GameDifficulty, which LevelManager points
    /// at PrefsManager.Difficulty in Awake.
    /// </summary>
    [Range(0, 1)] public float gameDifficulty;
    public GameObject[] fighters;
    private string lastFightersPattern;
    public GameObject[] fighterPatterns;
    public GameObject[] frigates;
    private string lastFrigatesPattern;
    public GameObject[] frigatePatterns;
    public GameObject[] cruisers;
    private string lastCruisersPattern;
    public GameObject[] cruisersPatterns;
    public GameObject[] bosses;
    private void OnEnable()
    {
        LevelEvents.OnNewLevelCreate += GetLevel;
        LevelEvents.OnStateUpdate += StartSpawning;
    }

    private void OnDisable()
    {
        LevelEvents.OnNewLevelCreate -= GetLevel;
        LevelEvents.OnStateUpdate -= StartSpawning;
    }
 
    private void GetLevel(Level level)
    {
        this.level = level;
    }

    void Start ()
	{
	    gameDifficulty = BulletMLLib.GameManager.GameDifficulty();
	}

    void StartSpawning(Level.LevelStates state)
    {
        // A class with no prefab at or below the difficulty is never started, so the shared wave
        // counter is drawn down by the others.
        if (state == Level.LevelStates.waves)
        {
            if (GetRandomUnlockedShipOfType(fighters) != null)
            {
                StartCoroutine(FighterSpawner());
            }
            if (GetRandomUnlockedShipOfType(frigates) != null)
            {
                StartCoroutine(FrigateSpawner());
            }
            if (GetRandomUnlockedShipOfType(cruisers) != null)
            {
                StartCoroutine(CruiserSpawner());
            }

        }
        else if(state == Level.LevelStates.boss)
        {
            BossSpawn();
        }
        else
        {
            // Any other state, including end, halts every spawner chain on this object.
            StopAllCoroutines();
        }
    }

    IEnumerator FighterSpawner()
    {
        // The wave is removed before the delay, so waves are counted when scheduled, not when
        // their ships appear.
        level.RemoveWave();
        // Fighters come fastest, waiting 2 minus difficulty seconds (1.7 s at difficulty 0.3).
        // Their speed comes from an integer range, so it is 2 or 3 units per second.
        yield return new WaitForSeconds(2 - PrefsManager.Difficulty);
        StartCoroutine(GetRandomPatternFrom(fighterPatterns, Enemy.Types.Fighter)
            .CreatePattern(GetRandomUnlockedShipOfType(fighters), Random.Range(2, 4)));
        // Fighters keep restarting until the shared counter reaches zero.
        if (level.GetWavesLeft() > 0)
            StartCoroutine(FighterSpawner());
    }

    IEnumerator FrigateSpawner()
    {
        level.RemoveWave();
        // Waits 10.0 to 14.9 seconds, since the integer range 100 to 149 is divided by 10; ship
        // speed is 0.5 to 0.9.
        yield return new WaitForSeconds(Random.Range(100, 150) / 10f); 
        StartCoroutine(
            GetRandomPatternFrom(frigatePatterns, Enemy.Types.Frigate)
            .CreatePattern(GetRandomUnlockedShipOfType(frigates), Random.Range(5, 10) / 10f));
        // Frigates stop once two or fewer waves remain, leaving the last ones to fighters;
        // cruisers below follow the same rule.
        if (level.GetWavesLeft() > 2)
            StartCoroutine(FrigateSpawner());
    }

    IEnumerator CruiserSpawner()
    {
        level.RemoveWave();
        yield return new WaitForSeconds(Random.Range(100, 150) / 10f);
        StartCoroutine(
            GetRandomPatternFrom(cruisersPatterns, Enemy.Types.Cruiser)
            .CreatePattern(GetRandomUnlockedShipOfType(cruisers), Random.Range(5, 10) / 10f));
        if (level.GetWavesLeft() > 2)
            StartCoroutine(CruiserSpawner());
    }

    void BossSpawn()
    {
        StopAllCoroutines();

        // Viewport (1.5, 0.5) lies off the right edge at mid height, so the boss enters from the
        // side.
        Instantiate(GetLevelBoss(),
            Camera.main.ViewportToWorldPoint(new Vector2(1.5f, 0.5f)),
            transform.rotation);
        LevelEvents.SpawnEnemy();
    }

    /// <summary>
    /// Returns the boss whose unlock value equals the saved difficulty exactly; otherwise picks at
    /// random among bosses unlocked below it.
    /// </summary>
    GameObject GetLevelBoss()
    {
        float playerLvl = PrefsManager.Difficulty;
        List<GameObject> possibleBosses = new List<GameObject>();
        foreach (var boss in bosses)
        {
            float lvlToSpawn = boss.GetComponent<Boss>().unlockDifficulty;
            if (lvlToSpawn == playerLvl)
            {
                return boss;
            }
            else if (lvlToSpawn < playerLvl)
            {
                possibleBosses.Add(boss);
            }
        }

        return possibleBosses[Random.Range(0, possibleBosses.Count)];
    }

    GameObject[] GetUnlockedShipsOfType(GameObject[] enemies)
    {
        List<GameObject> availableShips = new List<GameObject>();
        foreach (GameObject enemy in enemies)
        {
            float requiredDifficulty = enemy.GetComponent<Enemy>().unlockDifficulty;
            if (requiredDifficulty >= gameDifficulty)
            {
                availableShips.Add(enemy);
            }
        }
        return availableShips.ToArray();
    }

    /// <summary>
    /// Picks uniformly among prefabs whose unlockDifficulty is at or below gameDifficulty, or
    /// returns null if none qualify; StartSpawning relies on that null.
    /// </summary>
    GameObject GetRandomUnlockedShipOfType(GameObject[] enemies)
    {
        List<GameObject> availableShips = new List<GameObject>();
        foreach (GameObject enemy in enemies)
        {
            float requiredDifficulty = enemy.GetComponent<Enemy>().unlockDifficulty;
            if (requiredDifficulty <= gameDifficulty)
            {
                availableShips.Add(enemy);
            }
        }

        if (availableShips.Count == 0)
        {
            return null;
        }
        else
        {
            return availableShips[Random.Range(0, availableShips.Count)];
        }
    }

    /// <summary>
    /// Collects the patterns for the given type whose name differs from the last pattern name
    /// stored for that type, then returns the EnemyPattern of a random pick.
    /// </summary>
    EnemyPattern GetRandomPatternFrom(GameObject[] groupType,Enemy.Types type)
    {

        List<GameObject> patterns = new List<GameObject>();
        foreach (GameObject pattern in groupType)
        {
            if (type == Enemy.Types.Fighter && lastFightersPattern != pattern.name)
            {
                patterns.Add(pattern);
            }
            else if (type == Enemy.Types.Frigate && lastFrigatesPattern != pattern.name)
            {
                patterns.Add(pattern);
            }
            else if (type == Enemy.Types.Cruiser && lastCruisersPattern != pattern.name)
            {
                patterns.Add(pattern);
            }
        }
        return patterns[Random.Range(0, groupType.Length)].GetComponent<EnemyPattern>();
    }
}
