/*
 * Starts a camera shake with argument 3.5 each time the level reports the idle state, listening
 * only while enabled.
 */
using UnityEngine;

public class PlayerParts : MonoBehaviour 
{
	void OnEnable()
	{
		LevelEvents.OnStateUpdate += ChangeBehavior;
	}

	void OnDisable()
	{
		LevelEvents.OnStateUpdate -= ChangeBehavior;
	}

	void ChangeBehavior(Level.LevelStates state)
	{
		if (state == Level.LevelStates.idle)
		{
            EventManager.BeginCameraShake(3.5f);
		}
	}
}
