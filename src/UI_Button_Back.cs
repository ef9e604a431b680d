/*
 * Turns an Escape key press into a pointer click on this GameObject, which runs its click
 * handlers.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Button_Back : MonoBehaviour {

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExecuteEvents.Execute(this.gameObject,
			                      new PointerEventData(EventSystem.current),
			                      ExecuteEvents.pointerClickHandler);
		}
	}
}
