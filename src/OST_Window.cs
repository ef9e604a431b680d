/*
 * Toggles the soundtrack setting with two buttons and highlights the active choice.
 * GetCurrentState paints the current option's label white and the other grey. It runs once in
 * Start and again after every click.
 */
using UnityEngine;
using UnityEngine.UI;

public class OST_Window : MonoBehaviour {
	
	//Fields
	public Text textON;
	public Text textOFF;
	public Button buttonON;
	public Button buttonOFF;
	
	void Start () {	

		GetCurrentState();

		//Add listeners
		buttonON.onClick.AddListener(() =>
		                             {
			PrefsManager.OST = true;
			GetCurrentState();
		});
		
		buttonOFF.onClick.AddListener(() =>
		                              {
			PrefsManager.OST = false;
			GetCurrentState();
		});
	}

	void GetCurrentState() {
		if (PrefsManager.OST) {
			textON.color = new Color(1,1,1);
			textOFF.color = new Color(0.5f,0.5f,0.5f);
		}
		if (!PrefsManager.OST) {
			textON.color = new Color(0.5f,0.5f,0.5f);
			textOFF.color = new Color(1,1,1);
		}
	}
}
