using UnityEngine;
using Equationator;
using System.Collections;

/// <summary>
/// Plays a burst of shots from pooled bullets and drives the "Shooting" animator trigger on every
/// shot.
/// </summary>
public class ShootingPatternControl : MonoBehaviour {
	
	Animator animator;
	Pools pools;

	private void Start () {
		animator = this.GetComponent<Animator>();
		pools = GameObject.FindGameObjectWithTag("Pools").GetComponent<Pools>();
	}
	
	/// <summary>
	/// Fires `times` shots `rate` seconds apart. If times is zero or less, nothing fires. If rate
	/// is 0, the whole burst runs in one frame.
	/// </summary>
	public IEnumerator ShootBullets(GameObject ammo, Transform shootingPoint, int times, float rate)
	{
		while (times > 0){
			animator.SetTrigger("Shooting");

				times--;
				// A shot still in flight stays; the next one takes another bullet from the pool,
				// which is named after the prefab that the pooled clone came from.
				if (ammo.activeSelf)
					ammo = pools.GetObjectFromPool(ammo.name.Replace("(Clone)", ""));
				ammo.transform.position = shootingPoint.transform.position;
				
				Quaternion qa = ammo.transform.rotation;
				// Aims along this object's local rotation with ±2° of random spread on z.
				qa.eulerAngles = new Vector3(0f, 0f, Random.Range(-2f, 2f)) + this.transform.localRotation.eulerAngles;
				ammo.transform.rotation = qa;
				ammo.SetActive(true);
			
			if(GetComponent<AudioSource>() != null && // If we exist
			   !GetComponent<AudioSource>().loop)     // And our sound is not looping
			{
				GetComponent<AudioSource>().Play();
			}	
			
			//Yield
			if (rate != 0) {
				yield return new WaitForSeconds(rate);
			}
		}
	}
}
