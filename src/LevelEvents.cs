/*
 * Publishers call the static methods below, which forward to subscribed handlers, and a call with
 * no subscriber is a no-op. OnStateRequest is a plain delegate, not an event, so it can return a
 * value. Assigning to it replaces the previous responder, and any code can invoke it directly.
 */
using UnityEngine;

/// <summary>
/// Here lies all the events related to Level object.
/// Use events to trigger actions, and Level to manage the common state of the game.
/// </summary>
static public class LevelEvents
{
    public delegate void LevelCreate(Level level);
    public static event LevelCreate OnNewLevelCreate;

    public delegate void StateUpdate(Level.LevelStates state);
    public static event StateUpdate OnStateUpdate;

    public delegate Level.LevelStates StateRequest();
    /// <summary>
    /// If several handlers are combined with +=, only the last handler's return value reaches the
    /// caller.
    /// </summary>
    public static StateRequest OnStateRequest;

    public delegate void EnemySpawn();
    public static event EnemySpawn OnEnemySpawn;

    public delegate void BossDeath();
    public static event BossDeath OnBossDeath;

    public delegate void CoinPickup(int value);
    public static event CoinPickup OnCoinPickUp;

    /// <summary>
    /// true means the level was completed; UI_Outro shows the Complete text for true.
    /// </summary>
    public delegate void LevelFinish(bool completedOrFailed);
    public static event LevelFinish OnLevelFinish;


    //EVENT CALLS

    public static void CreateNewLevel(Level level)
    {
        if (OnNewLevelCreate != null)
            OnNewLevelCreate(level);
    }

    public static void UpdateLevelState(Level.LevelStates state)
    {
        if (OnStateUpdate != null)
            OnStateUpdate(state);
    }

    public static Level.LevelStates RequestLevelState()
    {
        // With no responder, callers get initializing. The pause code treats that state as not
        // pausable.
        if (OnStateRequest != null)
            return OnStateRequest();
        else
            return Level.LevelStates.initializing;
    }

    public static void SpawnEnemy()
    {
        if (OnEnemySpawn != null)
            OnEnemySpawn();
    }

    public static void BossDied()
    {
        if (OnBossDeath != null)
            OnBossDeath();
    }

    public static void PickUpCoin(int value)
    {
        if (OnCoinPickUp != null)
            OnCoinPickUp(value);
    }

    public static void FinishLevel(bool completedOrFailed)
    {
        if (OnLevelFinish != null)
            OnLevelFinish(completedOrFailed);
    }



}
