/*
 * Confirms or cancels quitting. Yes calls Application.Quit. No sends a pointer click to this
 * window's own GameObject, which runs its click handlers as if it were tapped.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ExitWindow : MonoBehaviour {

	public Button buttonYes;
	public Button buttonNo;

	void Start()
	{
		buttonYes.onClick.AddListener(() => 
		                              {
			Application.Quit();
		});
		
		buttonNo.onClick.AddListener(() => 
		                             {
		ExecuteEvents.Execute(this.gameObject,
		                      new PointerEventData(EventSystem.current),
		                      ExecuteEvents.pointerClickHandler);
		});
	}
}
