/*
 * Spawns asteroids at this object's x position during the waves and boss level states, but only on
 * some runs. OnEnable decides once whether the area is active. An active area listens for level
 * state updates and starts a repeating spawn from them, while an inactive one switches itself off.
 */
using UnityEngine;

public class AsteroidAreaControl : MonoBehaviour 
{
	public GameObject[] asteroidArray;
	public float maxScale;
	public float minScale;
	public float spawnRate;

	bool isActive = false;

	void OnEnable()
	{
		if (PrefsManager.Difficulty > 0.3f)
		{
			// The integer range excludes 11, so the roll is 0 to 10 and only 6 to 10 pass, a 5 in
			// 11 chance. At difficulty 0.3 or below the roll is skipped and isActive keeps its
			// earlier value, which is false at first.
			isActive = Random.Range(0, 11) > 5;
		}

		if (isActive == true)
		{
			LevelEvents.OnStateUpdate += StartAsteroidSpawn;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	
	void OnDisable()
	{
		if (isActive == true)
		{
			LevelEvents.OnStateUpdate -= StartAsteroidSpawn;
		}
	}

	void StartAsteroidSpawn(Level.LevelStates state)
	{
		// The IsInvoking check stops a later state update from stacking a second repeating spawn.
		if ((state == Level.LevelStates.waves && !IsInvoking("SpawnAsteroid")) ||
		    (state == Level.LevelStates.boss && !IsInvoking("SpawnAsteroid")))
		{
			if (asteroidArray.Length > 0)
			{
			InvokeRepeating("SpawnAsteroid", 0, spawnRate);
			}
		}
	}

	void SpawnAsteroid()
	{
		GameObject newAsteroid = Instantiate(asteroidArray[Random.Range(0, asteroidArray.Length)], 
		                                     new Vector3(transform.position.x, Random.Range(3f, -3f), 0),
		                                     Quaternion.Euler(0, 0, Random.Range(-360f, 360f)));

		var newScale = Random.Range(minScale*10, maxScale*10)/10f;
		newAsteroid.transform.localScale = new Vector3(newScale, newScale, 1);
		// The integer range gives a leftward force of 50 to 99.
		newAsteroid.GetComponent<Rigidbody2D>().AddForce(-Vector2.right*Random.Range(50, 100));
	}
}
