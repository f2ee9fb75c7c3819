/*
 * Gives a hostage 15 seconds from Start. If no one sets is_alert by then, the hostage dies once: a
 * scream plays, civilians and pedestrians are alerted, the end camera turns on and the game is
 * lost. Once alerted, the hostage runs to run_point and the timer is no longer checked.
 */
using UnityEngine;

public class hostage_controller : MonoBehaviour {

	[HideInInspector]
	public bool is_alert;
	public Transform run_point;
	float speed = 2;
	public GameObject blood_prefab;
	public Transform blood_spwan_pos;
	/// <summary>
	/// Reused in Update to hold the seconds remaining.
	/// </summary>
	float total_time = 15;
	float init_time;
	float end_time;
	bool once;
	public GameObject start_blood_prefab;
	public Transform start_blood_pos;

	void Start() {
		init_time = Time.time;
		end_time = init_time + total_time;
	}

	void Update() {
		// The Animator is fetched every frame; the object needs one, along with run_point, or this
		// throws.
		if(is_alert) {
			GetComponent<Animator>().SetBool("running",true);
			transform.position = Vector3.MoveTowards(transform.position, run_point.position, speed * Time.deltaTime);
			transform.LookAt(run_point);
		}else {
			total_time = end_time - Time.time;
			// once makes sure the loss sequence runs only on the first frame the time goes
			// negative.
			if(total_time<0 && !once) {
				once = true;
				GetComponent<Animator>().SetBool("died",true);
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null) {
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_scream_sound");
				}
				GameObject[] civilions = GameObject.FindGameObjectsWithTag("civilions");
				foreach(GameObject civ in civilions) {
					civ.GetComponent<running_alert>().is_alert = true;
				}
				GameObject[] pads = GameObject.FindGameObjectsWithTag("public");
				foreach(GameObject pad in pads) {
					pad.GetComponent<padestarian_moving>().pad_alert = true;
				}
				GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().cam_obj.SetActive(true);
				// Needs objects tagged env and ingamegui carrying the named components.
				GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();
			}
		}
	}

	public void blood_effect() {
		Instantiate(blood_prefab, blood_spwan_pos.position, Quaternion.identity);
	}	

	public void start_view() {
		Instantiate(start_blood_prefab, start_blood_pos.position, Quaternion.identity);
	}

}
