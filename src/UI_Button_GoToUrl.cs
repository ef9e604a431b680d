using UnityEngine;
using UnityEngine.UI;

public class UI_Button_GoToUrl : MonoBehaviour {

	public string targetUrl;
	
	
	// Use this for initialization
	void Start () {
		//Attach to OnClick Event:
		GetComponent<Button>().onClick.AddListener(() =>
		                                           {
			// targetUrl is read at click time, so later changes to it take effect.
			Application.OpenURL(targetUrl);
		});
	}
}
