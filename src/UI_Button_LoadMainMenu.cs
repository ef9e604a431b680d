/*
 * Loads the menu scene on click, first setting timeScale back to 1 so a pause does not carry over.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Button_LoadMainMenu : MonoBehaviour {

	void Start () {
		//Attach to OnClick Event:
		GetComponent<Button>().onClick.AddListener(() =>
		                                           {
			Time.timeScale = 1;
			Application.LoadLevel("Scene - Menu");
		});
	}
}
