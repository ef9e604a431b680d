/*
 * Mutes this object's AudioSource while the soundtrack setting is off. The saved value is applied
 * on enable, and each later change event applies the new one.
 */
using UnityEngine;

public class OST : MonoBehaviour 
{
	void OnEnable()
	{
		EventManager.OnOSTstateChange += ChangeOST_State;
		ChangeOST_State(PrefsManager.OST);
	}

	void OnDisable()
	{
		EventManager.OnOSTstateChange -= ChangeOST_State;
	}

	void ChangeOST_State(bool newState)
	{
		GetComponent<AudioSource>().mute = !newState;
	}
}
