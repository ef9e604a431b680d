/*
 * Makes this button reset timeScale to 1 and then load the scene named levelName, so a level
 * opened from a paused menu does not start frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {

    public string levelName;

	void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => { Time.timeScale = 1;  Application.LoadLevel(levelName); } );
    }
}
