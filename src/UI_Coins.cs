/*
 * Shows the stored coin count, refreshing it on enable and on each UpdateCoinsEvent while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Coins : MonoBehaviour {
	
	void OnEnable()
	{
		GUIEvents.UpdateCoinsEvent += UpdateCoins;
		UpdateCoins();
	}
	
	void OnDisable()
	{
		GUIEvents.UpdateCoinsEvent -= UpdateCoins;
	}
	
	void UpdateCoins()
	{
		this.GetComponent<Text>().text = PrefsManager.Coins.ToString();
	}
}
