/*
 * Handles a pedestrian's death and the loss triggered by its start_view message.
 */
using UnityEngine;

public class padestarian_damage : MonoBehaviour {
	void Start() {
	}
	
	void Update() {
	}
	
	public void died_actions() {
		gameObject.GetComponent<padestarian_moving>().enabled = false;
		GetComponent<Animator>().SetBool("died",true);
		// After the retag, searches for its old tag no longer find it.
		gameObject.tag = "dead_soldier";
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
		foreach(GameObject sol in soldiers) {
			// This check skips soldiers without running_alert, so they are left as they are.
			if(sol.GetComponent<running_alert>()!=null) {
				sol.GetComponent<running_alert>().is_alert = true;
			}
		}
		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null) {
			
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_you_spotted");
		}
	}
	public void blood_effect() {
		
	}

	/// <summary>
	/// Turns on the end camera and reports a loss; needs objects tagged env and ingamegui.
	/// </summary>
	public void start_view() {
		GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().cam_obj.SetActive(true);
		GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();
	}
}
