/*
 * Adds each OnScoreUpdateEvent amount to a running total and shows the total padded to seven
 * digits, so 42 reads 0000042.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score_Tracker : MonoBehaviour {
	
	int totalScore;
	Text textField;

	void Start () {
		textField = GetComponent<Text>();
	}
	
	void OnEnable() {
		EventManager.OnScoreUpdateEvent += UpdateScore;
	}

	void OnDisable() {
		EventManager.OnScoreUpdateEvent -= UpdateScore;
	}

	private void UpdateScore(int argScore)
	{
		totalScore += argScore;
		textField.text = totalScore.ToString("0000000");
	}
}
