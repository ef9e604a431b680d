/*
 * Wires two buttons that raise or lower PrefsManager.Difficulty by 0.01 per click. ProfileWIndow
 * shows this value times 100 as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultyWindow : MonoBehaviour {

	//Fields
	public Button buttonON;
	public Button buttonOFF;

	void Start () {	
		//Add listeners
		buttonON.onClick.AddListener(() =>
		                             {
			PrefsManager.Difficulty += 0.01f;
		});
		
		buttonOFF.onClick.AddListener(() =>
		                              {
			PrefsManager.Difficulty -= 0.01f;
		});
	}
}
