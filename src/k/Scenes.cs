/*
 * Scene name constants and a helper returning the build index after the loaded one, wrapping to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


namespace k{

public static class Scenes{
	
	public const string SCENE___SPLASH = "Scene - Splash";
	public const string SCENE___MENU = "Scene - Menu";
	public const string SCENE___TEST = "Scene - Test";
	public const string SCENE___BOSS_TEST = "Scene - Boss Test";
	
	public const int TOTAL_SCENES = 4;
	
	
	public static int nextSceneIndex(){
		
		// With TOTAL_SCENES at 4, index 3 wraps to 0 while indices 0 to 2 advance by one.
		if(Application.loadedLevel+1 == TOTAL_SCENES)
			return 0;
		else
			return (Application.loadedLevel+1);
	}

}

}
