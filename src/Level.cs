/*
 * Holds the state of one play session: the wave counter, the spawned and destroyed enemy counts
 * and the level state. The constructor subscribes to static events, so the owner must call
 * UnsubscribeFromEvents when done, or the static events keep the object reachable. Writing State
 * broadcasts the change through LevelEvents, which starts and stops spawning elsewhere. Enemy
 * removals move the level from waves to boss once StateComplete holds.
 */
using UnityEngine;

public class Level
{
    public LevelStates state;
    /// <summary>
    /// Cleared when any enemy leaves play without a player kill; checked when a level is won.
    /// </summary>
    bool playerCanGetBulletHellAchievement = true;
    public enum LevelStates
    {
        initializing,
        idle,
        start,
        waves,
        boss,
        end
    }
    public int wavesLeft;
    public int enemiesSpawned;
    public int enemiesDestroyed;
    public float levelDifficulty;

    public Level(int wavesToSpawn, float levelDifficulty)
    {
        wavesLeft = wavesToSpawn;
        // Goes through the Difficulty property, which only stores levelDifficulty.
        Difficulty = levelDifficulty;
        SubscribeToEvents();
        Debug.Log(levelDifficulty);
    }

    void SubscribeToEvents()
    {
        LevelEvents.OnLevelFinish += LevelFinished;
        LevelEvents.OnStateRequest += ReturnState;
        LevelEvents.OnEnemySpawn += EnemySpawn;
        EventManager.OnObjectDestoyedByPlayer += EnemyDestroyed;
        LevelEvents.OnBossDeath += BossDeathHandler;
    }

    public void UnsubscribeFromEvents()
    {
        LevelEvents.OnLevelFinish -= LevelFinished;
        LevelEvents.OnStateRequest -= ReturnState;
        LevelEvents.OnEnemySpawn -= EnemySpawn;
        EventManager.OnObjectDestoyedByPlayer -= EnemyDestroyed;
        LevelEvents.OnBossDeath -= BossDeathHandler;
    }

    void LevelFinished(bool outcome)
    {
        // Written through State so the end state is broadcast.
        State = LevelStates.end;
        if (outcome && playerCanGetBulletHellAchievement)
        {
            Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_BULLET_HELL_SURVIVOR, 100, (bool success) => { });
        }
    }

    void BossDeathHandler()
    {
        State = LevelStates.end;
        LevelEvents.FinishLevel(true);
    }

    public LevelStates ReturnState()
    {
        return state;
    }

    void EnemySpawn()
    {
        enemiesSpawned++;
    }

    void EnemyDestroyed(GameObject obj, bool byPlayer)
    {
        if (obj.tag == "Enemy")
        {
            enemiesDestroyed++;
            // An enemy removed with byPlayer false, such as one flying off screen alive, rules out
            // the achievement.
            if (!byPlayer)
            {
                playerCanGetBulletHellAchievement = false;
            }
        }
        // The boss state starts only once no waves are left and every spawned enemy is accounted
        // for, for example 30 spawned and 30 destroyed.
        if (StateComplete() && state == LevelStates.waves)
        {
            State = LevelStates.boss;
        }
    }

    public int GetWavesLeft()
    {
        return wavesLeft;
    }

    public int GetDestroyedEnemiesCount()
    {
        return enemiesDestroyed;
    }

    public void RemoveWave()
    {
        wavesLeft--;
    }

    public float Difficulty
    {
        get
        {
            return levelDifficulty;
        }
        set
        {
            levelDifficulty = value;
        }
    }

    public LevelStates State
    {
        get
        {
            return state;
        }

        set
        {
            state = value;
            LevelEvents.UpdateLevelState(state);
        }
    }

    public void NextState()
    {
        // Generic.Next wraps from end back to initializing.
        Debug.Log(Generic.Next(state));
        State = Generic.Next(state);
    }

    public bool StateComplete()
    {
        return wavesLeft == 0 && enemiesDestroyed == enemiesSpawned;
    }
}

public class LevelData
{
    public int wavesCount;
    public bool spawnBoss;
    public int shipsSpawned;
    public int shipsDestroyed;
    public float damageTaken;
    public int coinsPickedUp;

    public LevelData(int wavesCount, bool spawnBoss)
    {
        this.wavesCount = wavesCount;
        this.spawnBoss = spawnBoss;
    }

    public bool PhaseComplete()
    {
        // Complete when wavesCount is -1 and every spawned ship has been destroyed.
        return wavesCount == -1 && shipsDestroyed == shipsSpawned;
    }
}
