/*
 * When enabled, fills one text field chosen by windowType: total coins, kills, or difficulty as a
 * percentage. Rank writes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileWIndow : MonoBehaviour {

	public enum Type {
		Rank,
		TotalCoins,
		Destroyed,
		Completed
	}
	
	public Type windowType;
	public Text textfield;
	
	void OnEnable() {
		if (windowType == Type.Rank) {
			
		}
		
		if (windowType == Type.TotalCoins) {
			textfield.text = PrefsManager.TotalCoins.ToString();
		}
		
		if (windowType == Type.Destroyed) {
			textfield.text = PrefsManager.Kills.ToString();
		}

		if (windowType == Type.Completed) {
			// A difficulty of 0.456 gives 45.6, which rounds to 46%.
			textfield.text = Mathf.RoundToInt(PrefsManager.Difficulty* 100).ToString() + "%";
		}
	}
}
