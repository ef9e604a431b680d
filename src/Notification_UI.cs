/*
 * Shows notification text. Each OnNotificationTextUpdate replaces this Text's string and fires the
 * Animator's Show trigger, but only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Notification_UI : MonoBehaviour {

	Text text;
	Animator animator;

	void Awake() {
		text = GetComponent<Text>();
		animator = GetComponent<Animator>();
	}

	void OnEnable () {
		EventManager.OnNotificationTextUpdate += Update_Text;
	}

	void OnDisable () {
		EventManager.OnNotificationTextUpdate -= Update_Text;
	}
	

	void Update_Text (string arg)
	{
		text.text = arg;
		animator.SetTrigger("Show");
	}
}
