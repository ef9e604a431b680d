/*
 * Exposes a public method that destroys this pop-up's own GameObject.
 */
using UnityEngine;

public class PopUp_Behavior : MonoBehaviour {

	public void DestroyMe() {
		Destroy(this.gameObject);
	}
}
