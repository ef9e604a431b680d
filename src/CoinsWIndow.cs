/*
 * Wires two buttons that add or subtract 1000 from PrefsManager.Coins on each click. The listeners
 * are attached once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsWIndow : MonoBehaviour {
	
	//Fields
	public Button buttonON;
	public Button buttonOFF;
	
	void Start () {	
		//Add listeners
		buttonON.onClick.AddListener(() =>
		                             {
			PrefsManager.Coins += 1000;
		});
		
		buttonOFF.onClick.AddListener(() =>
		                              {
			PrefsManager.Coins -= 1000;
		});
	}
}
