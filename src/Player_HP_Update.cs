/*
 * Builds a row of life icons from health events. The first event, which arrives while
 * currentHealth is still 0, spawns that many UI_Life copies under this transform. Each later event
 * destroys one icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player_HP_Update : MonoBehaviour {

	public GameObject UI_Life;
	List<GameObject> lifeNodes = new List<GameObject>();

	float currentHealth;

	void OnEnable() {
		EventManager.OnPlayerHealthChangeEvent 	+= UpdateHealth;
	}
	
	void OnDisable() {
		EventManager.OnPlayerHealthChangeEvent 	-= UpdateHealth;
	}
	
	void UpdateHealth(float arg) {
		if (currentHealth == 0) {
			InitializeHealthBar(arg);
		}else {
			ManageHealthBar(arg);
		}
	}

	void ManageHealthBar(float arg)
	{
		// The value is used as an index. A value of 2 removes lifeNodes[2], so it must be below
		// the list's current count.
		Destroy(lifeNodes[(int)arg]);
		lifeNodes.RemoveAt((int)arg);
	}
	
	void InitializeHealthBar(float arg)
	{
		currentHealth = arg;
		for (int i = 0; i < (int)arg; i++) {
			GameObject _life = Instantiate(UI_Life);
			_life.transform.parent = this.transform;
			_life.transform.localScale = new Vector3(1,1,1);
			lifeNodes.Add(_life);
		}
	}
}
