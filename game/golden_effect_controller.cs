/*
 * Plays a slow-motion golden bullet shot. Awake freezes enemy navigation, halves time and hides
 * the zoom panel. After start_moving, Update lerps the bullet from its spawn point to the target
 * while easing time down. On arrival it spawns blood and calls manipulate_final_effect, which
 * deals the kill damage, alerts bystanders, hands the camera back and destroys the bullet.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour {
	/// <summary>
	/// Static, so any script can test it; Awake sets it and golden_bullet_setter clears it.
	/// </summary>
	public static bool is_golden_bullet;
	Vector3 final_target;
	GameObject final_gb;
	public GameObject cam_object;
	bool start_movement;
	float speed_of_bullet = 200;
	float bullet_damage_value = 10;
	public GameObject blood_prefab;
	public GameObject bullet_prefab;
	GameObject zoom_panel;
	Animation cam_anim;
	float time_of_lerper = 0.25f;
	float speed_lerper;
	Vector3 start_position;
	 GameObject[] civilions;
	GameObject[] padestarians;

	void Awake() {

		stop_all_enemies();
		Time.timeScale = 0.5f;

		is_golden_bullet = true;
		if(GameObject.FindGameObjectWithTag("zoom_panel")!=null) {
			zoom_panel = GameObject.FindGameObjectWithTag("zoom_panel");
			zoom_panel.SetActive(false);
		}
	}
	/// <summary>
	/// The flight length is tied to the camera clip, so the bullet and the camera animation stay in
	/// step.
	/// </summary>
	void Start() {
		speed_of_bullet = 10;
		if(GameObject.FindGameObjectWithTag("interactive_sound")!=null) {

			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_golden_shot");
		}
		cam_anim = cam_object.GetComponent<Animation>();
		// For example, a 2.9 second clip gives 2.9 / 14.5 = 0.2 seconds of scaled flight time.
		time_of_lerper = cam_anim["cam_anim1"].length/14.5f;
		cam_anim["cam_anim1"].speed = 2.5f;
		start_position = transform.position;
	}

	void Update() {
		// Holds the bullet still while the game is paused or until start_moving has been received.
		if(Time.timeScale<=0 || !start_movement) {
			return;
		}
		// deltaTime is scaled, so as timeScale drops, the same flight takes longer in real time.
		speed_lerper+=Time.deltaTime/time_of_lerper;
		Time.timeScale = Mathf.MoveTowards(Time.timeScale,0.1f,0.5f*Time.deltaTime);
		transform.position = Vector3.Lerp(start_position,final_target, speed_lerper);
		// The last 12% of the flight crawls at 0.03 speed. This value is set after the MoveTowards
		// above, so it wins on every frame.
		if(speed_lerper>=0.88f) {
			Time.timeScale = 0.03f;
		}
		// If no target object was set, the bullet waits at final_target with no damage or cleanup.
		if(speed_lerper>=1) {
			Time.timeScale = 1;
			if(final_gb!=null) {
				if(GameObject.FindGameObjectWithTag("interactive_sound")!=null) {
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_scream_sound");
				}
				Instantiate(blood_prefab,final_gb.transform.position,Quaternion.identity);
				bullet_prefab.SetActive(false);
				manipulate_final_effect();

			}
		}
	}

	public void set_final_target(Vector3 target_to_set) {
		final_target = target_to_set;
		transform.LookAt(final_target);
	}
	
	public void set_final_gb(GameObject gb_to_set) {
		if(gb_to_set!=null) {
			final_gb = gb_to_set;
		}
	}

	/// <summary>
	/// A count of exactly one is taken before damage is applied, so it means this hit removes the
	/// last enemy.
	/// </summary>
	public void manipulate_final_effect() {
		if(GameObject.FindGameObjectsWithTag("enemy_soldier").Length==1) {
			GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().cam_obj.SetActive(true);
		}
		if(final_gb.tag=="enemy_soldier" || final_gb.tag=="body" || final_gb.tag=="head") {
			bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;
			if(final_gb.tag=="body" || final_gb.tag=="head") {
				// Head and body colliders are children, so the message goes up from the parent to
				// reach the health script. 10000 exceeds the default health of 100.
				final_gb.transform.parent.SendMessageUpwards("damage_is",10000f);
			}else {
				final_gb.SendMessage("damage_is",10000f);
			}
		}
		Time.timeScale = 1;
		gameObject.SendMessage("play_hit_sound");
		civilions = GameObject.FindGameObjectsWithTag("civilions");
		foreach(GameObject civ in civilions) {
			// Every tagged object needs the component, or GetComponent returns null and this line
			// throws.
			civ.GetComponent<running_alert>().is_alert= true;
		}
		padestarians = GameObject.FindGameObjectsWithTag("public");
		foreach(GameObject pad in padestarians) {
			pad.GetComponent<padestarian_moving>().pad_alert= true;
		}
		// Detaching the camera first keeps it from being destroyed with this object if it sits
		// beneath it.
		stop_cam_nullparent();
		Destroy(gameObject);
	}

	public void start_moving() {
		start_movement = true;
		Time.timeScale = 0.5f;
		start_cam_animation();
	}

	public void start_cam_animation() {
		Animation cam_anim = cam_object.GetComponent<Animation>();
		cam_anim.CrossFade("cam_anim1",0.01f);
	}

	public void stop_cam_nullparent() {
		if(zoom_panel!=null) {
			zoom_panel.SetActive(true);
		}
		cam_object.transform.parent = null;
		Animation cam_anim = cam_object.GetComponent<Animation>();
		cam_anim.Stop();
		cam_object.SendMessage("start_backing",gameObject);
	}

	public void stop_all_enemies() {
		// DontRequireReceiver lets enemies without that method be skipped without an error.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");
		if(enemies.Length>0) {

			foreach(GameObject enemy in enemies) {
				if(enemy!=null) {
					enemy.SendMessage("golden_shot_stop_navmesh_agent", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
