/*
 * Mutes this object's AudioSource while the sound-effects setting is off. The saved value is
 * applied on enable, and each later change event applies the new one.
 */
using UnityEngine;

public class SFX : MonoBehaviour 
{
	void OnEnable()
	{
		EventManager.OnSFXstateChange += ChangeSFX_State;
		ChangeSFX_State(PrefsManager.SFX);
	}

	void OnDisable()
	{
		EventManager.OnSFXstateChange -= ChangeSFX_State;
	}
	
	void ChangeSFX_State(bool newState)
	{
		GetComponent<AudioSource>().mute = !newState;
	}
}
