/*
 * On each OnDamageAppliedOnScreenEvent, spawns a damage pop-up at the hit position, labelled with
 * the damage as a negative number.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUps_Control : MonoBehaviour {

	public GameObject _popUp_Damage;
	RectTransform rectTransform;
	
	void Start () {	
		rectTransform = this.GetComponent<RectTransform>();
	}
	
	void OnEnable() {
		EventManager.OnDamageAppliedOnScreenEvent 	+= SpawnDamagePopUp;
	}
	
	void OnDisable() {
		EventManager.OnDamageAppliedOnScreenEvent 	-= SpawnDamagePopUp;
	}
	
	public void SpawnDamagePopUp(float argDmg, Vector3 dmgPos) {
		GameObject popUp = Instantiate(_popUp_Damage, WorldToGuiPoint(dmgPos), this.transform.localRotation);
		// Passing false keeps the computed vector as the local position, so it is measured from
		// this rect's pivot.
		popUp.transform.SetParent(transform, false);
		popUp.GetComponent<Text>().text = "-" + argDmg.ToString();
	}
	
	public Vector3 WorldToGuiPoint (Vector3 position)
	{
		Vector2 ViewportPosition = Camera.main.WorldToViewportPoint(position);
		// Maps a viewport position of 0..1 onto a range centred on this rect. With a width of 800,
		// viewport x 0.75 gives 600 - 400 = 200.
		Vector2 WorldObject_ScreenPosition = new Vector2(((ViewportPosition.x * rectTransform.sizeDelta.x) - (rectTransform.sizeDelta.x * 0.5f)), ((ViewportPosition.y * rectTransform.sizeDelta.y) - (rectTransform.sizeDelta.y*0.5f)));		
		return WorldObject_ScreenPosition;
	}
}
