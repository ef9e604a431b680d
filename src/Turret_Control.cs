using UnityEngine;
using Equationator;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fires pooled bullets on a timer, but only during the waves and boss states. An Overdrive pickup
/// swaps the ammo for 10 seconds.
/// </summary>
[RequireComponent(typeof(ObjectPooler))]
[RequireComponent(typeof(ShootingPatternControl))]

public class Turret_Control : MonoBehaviour {

	public float ammoSpeed = 5f;

	float angle;
	public string targetTag;
	List<GameObject> bullets;
	Animator animator;
	public Transform shootingPoint;
	Quaternion rotation;

	AudioSource audioSource;

	public GameObject Ammo;
	public GameObject Overdrive_Ammo;
	GameObject defaultAmmo;
	public float RoF = 0.5f;
	public int ammoPerShot = 1;
	public float delayPerAmmo = 0.1f;

	public float startDelay;
	public float angleRange;

	Pools pools;

	void OnEnable() {
		LevelEvents.OnStateUpdate 		+= GetLevelState;
		// Reads the current state right away, so a turret enabled mid-wave starts firing without
		// waiting for the next state change.
		GetLevelState(LevelEvents.RequestLevelState());
		EventManager.OnDropPickupEvent 	+= Pick_Up;
	}

	void OnDisable() {
		LevelEvents.OnStateUpdate 		-= GetLevelState;
		EventManager.OnDropPickupEvent 	-= Pick_Up;
	}

	void Pick_Up(Drop_Control.Drop_TYPES arg) {
		// Stopping before restarting makes a second pickup reset the 10-second window instead of
		// running two timers.
		if (arg == Drop_Control.Drop_TYPES.Overdrive) {
			Ammo = Overdrive_Ammo;
			StopCoroutine("OverdriveTimer");
			StartCoroutine("OverdriveTimer");
		}
	}

	void GetLevelState(Level.LevelStates state) {
		if (state == Level.LevelStates.waves || state == Level.LevelStates.boss) {
			// This guard stops a second InvokeRepeating, which would double the fire rate.
			if (!IsInvoking("Shoot")) {
				InvokeRepeating("Shoot", startDelay, RoF);
			}
		}else{
			if (IsInvoking("Shoot"))
				CancelInvoke("Shoot");
		}
	}

	// Use this for initialization
	void Start () {
		// Keeps the inspector ammo so OverdriveTimer can restore it.
		defaultAmmo = Ammo;
		pools = GameObject.FindGameObjectWithTag("Pools").GetComponent<Pools>();
		rotation = transform.localRotation;
		animator = this.GetComponent<Animator>();
		audioSource = this.GetComponent<AudioSource>();
	}
	
	void Shoot()
	{
		// The pool is looked up by prefab name, so Pools must hold an entry named after both Ammo
		// and Overdrive_Ammo.
		StartCoroutine(ShootBullets(pools.GetObjectFromPool(Ammo.name), shootingPoint, ammoPerShot, delayPerAmmo));
	}

	private IEnumerator ShootBullets(GameObject ammo, Transform shootingPoint, int times, float rate)
	{
		// Same burst logic as ShootingPatternControl.ShootBullets. Spread is ±2° around the
		// turret's local rotation.
		while (times > 0){
			animator.SetTrigger("Shooting");
			
				times--;
				// A shot still in flight stays; the next one takes another bullet from the pool.
				if (ammo.activeSelf)
					ammo = pools.GetObjectFromPool(Ammo.name);
				ammo.transform.position = shootingPoint.transform.position;
				Quaternion qa = ammo.transform.rotation;
				qa.eulerAngles = new Vector3(0f, 0f, Random.Range(-2f, 2f)) + this.transform.localRotation.eulerAngles;
				ammo.transform.rotation = qa;
				ammo.SetActive(true);
			
			if(GetComponent<AudioSource>() != null && // If we exist
			   !GetComponent<AudioSource>().loop)     // And our sound is not looping
			{
				GetComponent<AudioSource>().Play();
			}	
			
			if (rate != 0) {
				yield return new WaitForSeconds(rate);
			}
		}
	}

	private IEnumerator OverdriveTimer() {
		// Ammo is restored after 10 seconds. Firing is then rescheduled by the level's state, so
		// the next shot waits startDelay again, and none comes outside the waves and boss states.
		yield return new WaitForSeconds(10f);
		Ammo = defaultAmmo;
		CancelInvoke("Shoot");
		GetLevelState(LevelEvents.RequestLevelState());
	}
}
