/*
 * Runs enemy waves. Each wave builds groups of inactive ship copies, each with a spawn countdown,
 * and Update activates them as their countdowns run out. A wave ends once every ship has both
 * spawned and been reported destroyed by the player. Difficulty, read at start from the game
 * manager, sets the group count, group spacing, group sizes, allowed ship types and how many ships
 * attack. After ten waves the state becomes Finished.
 */
using BulletMLLib;
using System.Collections.Generic;
using UnityEngine;

public class WavesControl : MonoBehaviour 
{
    public enum WaveStates {Idle, Initializing, InProgress, Finished}
    public WaveStates state;

    [Range(0f, 1f)]
    public float gameDifficulty;
    public GameObject[] npcs;
    public GameObject[] shipsPatterns;

    private int wavesLeftInThisLevel = 10;
	private List<ShipInWave> shipsInWave = new List<ShipInWave>();

	void OnEnable()
	{
		EventManager.OnObjectDestoyedByPlayer += DeactivateDeadShip;
    }

	void OnDisable()
	{
		EventManager.OnObjectDestoyedByPlayer -= DeactivateDeadShip;
    }

	void Start()
    {
        gameDifficulty = GameManager.GameDifficulty.Invoke();
	}

	/// <summary>
	/// Idle builds a wave; in progress, each ship is activated on the frame its countdown runs
	/// out, and a finished wave makes way for the next one until none are left.
	/// </summary>
	void Update()
	{
		if (state == WaveStates.Idle) CreateWave();
		if (state != WaveStates.InProgress) return;
		foreach (ShipInWave ship in shipsInWave)
		{
			// The positive check means each ship's countdown runs only until it reaches zero. The
			// ship is then activated once and never again.
			if (ship.shipSpawnTimestamp > 0 && ship.ReadyToSpawn()) ship.Activate();
		}
		if (WaveIsFinished())
		{
			// After the tenth finished wave the counter reaches 0 and the state becomes Finished
			// instead of another wave being built.
			wavesLeftInThisLevel--;
			if (wavesLeftInThisLevel > 0) CreateWave();
			else state = WaveStates.Finished;
		}
	}
  
	bool WaveIsFinished() 
    {
		// An entry counts only when its countdown is at or below zero and DeactivateDeadShip has
		// marked it dead. An empty list counts as finished.
		foreach (ShipInWave shipInWave in shipsInWave)
        {
			if (!shipInWave.SpawnedAndDied()) return false;
		}
        
        Debug.Log("Wave is finished");
		return true;
	}

	/// <summary>
	/// Matches the killed object against each entry's ship.
	/// </summary>
	void DeactivateDeadShip (GameObject deadShip, bool arg) 
    {
		foreach (ShipInWave shipInWave in shipsInWave) 
        {
			// Equals on a GameObject compares references, so only the entry holding that exact
			// instance is marked.
			if (shipInWave.ship.Equals(deadShip)) shipInWave.Deactivate();				
		}
	}

	void CreateWave() 
    {
        if (wavesLeftInThisLevel > 1) EventManager.UpdateNotification("Waves left:" + wavesLeftInThisLevel);
        else EventManager.UpdateNotification("Final wave!");
		shipsInWave.Clear ();
		// The wave gets 8 groups at difficulty 0, 13 at 0.5 and 18 at 1.
		var groupsToCreate = (int)(8 + 10 * gameDifficulty);
        
        float shipSpawnTimestamp = 0f;
		for (int i = 0; i < groupsToCreate; i++) 
        {
            CreateShipsGroup(shipSpawnTimestamp, GetRandomAllowedShip());
			// Groups start 3 s apart at difficulty 0 and 1.5 s apart at difficulty 1. For example,
			// at 0 the third group starts at 6 s.
			shipSpawnTimestamp += 3 - gameDifficulty*1.5f;
		}

		this.state = WaveStates.InProgress;
    }

	void CreateShipsGroup(float shipSpawnTimestamp, GameObject shipToSpawn)
    {
		int ShipGroupSize = GetGroupSize(shipToSpawn);       
        var timeDifference = 0.2f;
        Vector3 spawnLocation;
        Vector2 shipDirection;

        // Integer rolls of 0 to 9 pass only on 6 to 9. That gives the right edge 40%, the top edge
        // 24% (a second 4 in 10 roll) and the bottom edge 36%. Viewport values of 1.1 and -0.1
        // place the spawn just off screen.
        if (Random.Range(0, 10) > 5) 
        {
            spawnLocation =
                    Camera.main.ViewportToWorldPoint(new Vector3(1.1f, Random.Range(1f, 9f) / 10f, 0));
            shipDirection =  -Vector2.right;
        }
        else if (Random.Range(0, 10) > 5)
        {
            spawnLocation =
                    Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(4f, 9f) / 10f, 1.1f, 0));
            shipDirection = -Vector2.up;
		}
        else
        {
            spawnLocation =
                    Camera.main.ViewportToWorldPoint(new Vector3(Random.Range(4f, 9f) / 10f, -0.1f, 0));
            shipDirection = Vector2.up;
        }

		for (int i = 0; i < ShipGroupSize; i++) 
        {
			// The whole group shares one spawn point and enters 0.2 s apart, starting 0.2 s after
			// the group's start time.
			shipSpawnTimestamp += timeDifference;
			shipsInWave.Add (new ShipInWave(Instantiate(shipToSpawn, 
				spawnLocation, transform.rotation), shipSpawnTimestamp, WillAttackBasedOnDifficulty(), shipDirection));
		}

	}

    bool WillAttackBasedOnDifficulty()
    {
        // The roll lies in 0..0.1, so from difficulty 0.1 up every ship attacks, and below it the
        // share of attackers grows with difficulty.
        return (Random.Range(0f, 1f) / 10) <= gameDifficulty;
    }

    GameObject GetRandomAllowedShip()
    {
        var temporaryAllowedTypes = new List<Enemy.Types>();

        temporaryAllowedTypes.Add(Enemy.Types.Fighter);

        // Fighters are always allowed, frigates above difficulty 0.1 and cruisers above 0.2.
        if (gameDifficulty > 0.1f) temporaryAllowedTypes.Add(Enemy.Types.Frigate);

        if (gameDifficulty > 0.2f) temporaryAllowedTypes.Add(Enemy.Types.Cruiser);     

        var temporaryAllowedShips = new List<GameObject>();

        foreach (GameObject ship in this.npcs)
        {
            foreach (Enemy.Types type in temporaryAllowedTypes)
            {
                if (ship.GetComponent<Enemy>().type == type)
                {
                    temporaryAllowedShips.Add(ship);
                }
            }
        }

        // npcs needs at least one ship of an allowed type, or this index throws on the empty list.
        return temporaryAllowedShips[Random.Range(0, temporaryAllowedShips.Count)];
    }

	int GetGroupSize(GameObject shipArchetypeToSpawn)
    {
		var groupSize = 1;

		// At difficulty 0.5 the group sizes are 10 fighters, 4 frigates (4.5 truncated) or 2
		// cruisers. At difficulty 1 they are 15, 6 or 3. Any other type gets 1.
		if (shipArchetypeToSpawn.GetComponent<Enemy>().type == Enemy.Types.Fighter)
            return (int)(5 + 10 * gameDifficulty);
		else if (shipArchetypeToSpawn.GetComponent<Enemy>().type == Enemy.Types.Frigate) 
            return (int)(3 + 3 * gameDifficulty); 
		else if (shipArchetypeToSpawn.GetComponent<Enemy> ().type == Enemy.Types.Cruiser) 
            return (int)(1 + 2 * gameDifficulty);
		
        return groupSize;
	}
}

/// <summary>
/// Holds one spawned ship with its countdown, attack flag and heading, and tracks whether the
/// player has destroyed it.
/// </summary>
public class ShipInWave{
	public GameObject ship;
	public float shipSpawnTimestamp;
	public bool willAttack;
	public bool isDead;
	public Vector2 direction;

	public ShipInWave(GameObject ship, float shipSpawnTimestamp, bool willAttack, Vector2 direction){
		this.ship = ship;
		// The ship is hidden right away so that it waits for its countdown.
		this.ship.SetActive(false);
		this.shipSpawnTimestamp = shipSpawnTimestamp;
		this.willAttack = willAttack;
        this.direction = direction;
    }

	public bool ReadyToSpawn(){
		if (!isDead) {
			// Each call subtracts one frame's time, so the countdown relies on being called
			// exactly once per frame. The countdown stops for a ship already marked dead.
			shipSpawnTimestamp-=Time.deltaTime;
			if (shipSpawnTimestamp <= 0) 
				return true;
			else {
				return false;
			}
		} else {
			return false;
		}
	}

	public void Activate(){
		ship.SetActive (true);
		// The ship receives the attack flag and heading chosen when its group was created.
		ship.GetComponent<Enemy> ().InitializeShip(willAttack, direction);
	}

	public void Deactivate(){
		isDead = true;
		ship.SetActive (false);
	}

	public bool SpawnedAndDied(){
		if (shipSpawnTimestamp <= 0 && isDead == true) 
			return true;
		else
			return false;
	}
}
