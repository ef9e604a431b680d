/*
 * Optionally spins the object about z at rotationSpeed degrees per second, and destroys it once it
 * leaves a collider tagged LevelArea.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour 
{
	public bool indestructible = false;
	public bool rotation = false;
	public float rotationSpeed = 1f;
		
	void Update()
	{
		if (rotation == true)
		{
			transform.Rotate(Vector3.forward * Time.deltaTime * rotationSpeed);
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.tag == "LevelArea")
		{
			Destroy(gameObject);
		}
	}
}
