/*
 * Calling CommenceLaunch replaces the current scene with the test scene, loaded by name.
 */
using UnityEngine;

public class LoadTestLevel : MonoBehaviour 
{
	public void CommenceLaunch()
    {
        Application.LoadLevel("Scene - Test");
	}
}
