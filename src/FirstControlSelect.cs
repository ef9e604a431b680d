/*
 * Asks for a control scheme once, then starts the level. The Level arrives through
 * LevelEvents.OnNewLevelCreate. If a choice is already saved, Start skips ahead; otherwise a
 * button click saves the choice first.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstControlSelect : MonoBehaviour {
	
	public Button relative;
	public Button absolute;

	Level level;
	
	void OnEnable() {
		LevelEvents.OnNewLevelCreate	+= GetLevel;
	}
	
	void OnDisable() {
		LevelEvents.OnNewLevelCreate	-= GetLevel;
	}

	void GetLevel(Level level) {
		this.level = level;
	}
	// Use this for initialization
	void Start () {
		// The create event must have set level before Start runs, because both branches write
		// level.State.
		if (PrefsManager.ControlsSelected) {
			level.State = Level.LevelStates.start;
			this.gameObject.SetActive(false);
		}else{
			absolute.onClick.AddListener(() => {
				PrefsManager.Control = Controls.Type.Absolute;
				PrefsManager.ControlsSelected = true;
				level.State = Level.LevelStates.start;
				this.gameObject.SetActive(false);
			});
			relative.onClick.AddListener(() => {
				PrefsManager.Control = Controls.Type.Relative;
				PrefsManager.ControlsSelected = true;
				level.State = Level.LevelStates.start;
				this.gameObject.SetActive(false);
			});
		}
	}
}
