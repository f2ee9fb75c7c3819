/*
 * Runs the opening of a golden shot. On enable it plays the fire sound and shows line particles
 * after 0.2 seconds. Start detaches the barrel and muzzle, then triggers reached_at_point, which
 * shows the muzzle flash, schedules the effects for removal and sends start_moving.
 */
using UnityEngine;

public class golden_bullet_starter : MonoBehaviour {
	public GameObject barrel_obj;
	public Transform start;
	public Transform end;
	public GameObject muzzle;
	bool reached;
	public GameObject lines_particals;
	float speed = 20;

	void OnEnable() {
		gameObject.SendMessage("play_fire_sound");
		Invoke("start_line_particals",0.2f);
	}
	void Start() {
		// Once detached, these stay in world place and can be destroyed on their own timers.
		barrel_obj.transform.parent = null;
		muzzle.transform.parent = null;
		reached = true;
		reached_at_point();
	}


	void Update() {
		if(reached) {
			return;
		}
		// MoveTowards returns end.position exactly once it is within one step, so the equality
		// test below can succeed.
		transform.position = Vector3.MoveTowards(transform.position,end.position, speed*Time.deltaTime);
		if(transform.position == end.position) {
			reached_at_point();
		}
	}

	public void reached_at_point() {
		reached = true;
		muzzle.SetActive(true);
		Destroy(muzzle.gameObject,1);
		// golden_effect_controller defines start_moving, which begins the bullet's flight.
		gameObject.SendMessage("start_moving");
		Destroy(barrel_obj.gameObject,0.5f);
		gameObject.SendMessage("play_moving_sound");
	}

	public void start_line_particals() {
		lines_particals.SetActive(true);
	}
}
