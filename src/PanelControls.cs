/*
 * Switches between Relative and Absolute controls with two buttons. GetCurrentState runs in Start
 * and after every click, and paints the selected option's label white and the other grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelControls : MonoBehaviour {

	public Button relative;
	public Text relativeText;
	public Button absolute;
	public Text absoluteText;
	
	void Start(){		
		GetCurrentState();
		
		absolute.onClick.AddListener(() =>
		                             {
			PrefsManager.Control = Controls.Type.Absolute;
			GetCurrentState();
		});
		relative.onClick.AddListener(() =>
		                             {
			PrefsManager.Control = Controls.Type.Relative;
			GetCurrentState();
		});
	}

	void GetCurrentState(){
		Debug.Log(PrefsManager.Control);
		// When Control is neither Relative nor Absolute, both labels keep the colours they already
		// have.
		if (PrefsManager.Control == Controls.Type.Relative) {
			relativeText.color = new Color(1,1,1);
			absoluteText.color = new Color(0.5f,0.5f,0.5f);
		}
		if (PrefsManager.Control == Controls.Type.Absolute) {
			relativeText.color = new Color(0.5f,0.5f,0.5f);
			absoluteText.color = new Color(1,1,1);
		}
	}
}
