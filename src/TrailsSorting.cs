/*
 * On start, draws this object's trail on a configurable sorting layer at order 1 and gives its
 * Rigidbody2D a single leftward force of 50.
 */
using UnityEngine;

public class TrailsSorting : MonoBehaviour {
	
	[SerializeField]  string sortingLayer = "Ammo";
	
	void Start () {
		this.GetComponent<TrailRenderer>().sortingLayerName = sortingLayer;
		this.GetComponent<TrailRenderer>().sortingOrder = 1;

		this.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 50f, ForceMode2D.Force);
		
	}	
}
