/*
 * Moves a plain bullet straight to its target at speed_of_bullet units per second. On arrival it
 * applies bullet_manager's damage and destroys itself.
 */
using UnityEngine;

public class simple_bullet_mover : MonoBehaviour {
	Vector3 final_target;
	GameObject final_gb;
	public float speed_of_bullet = 1000;
	float bullet_damage_value = 10;

	void Awake() {


	}

	void Start() {

	}

	void Update() {
		// A paused game leaves the bullet where it is.
		if(Time.timeScale<=0) {
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position,final_target, speed_of_bullet*Time.deltaTime);
		// MoveTowards snaps to the target once within a step, so exact equality is reached.
		if(transform.position == final_target) {
			manipulate_final_effect();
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

	public void manipulate_final_effect() {
		// Only objects tagged enemy take damage; any other hit, or a target already gone, just
		// removes the bullet.
		if(final_gb!=null && final_gb.tag == "enemy") {
			// With the defaults, 100 damage against 100 health takes an enemy to 0 in one hit.
			bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;
			final_gb.SendMessage("damage_is",bullet_damage_value);
		}
		Destroy(gameObject);
	}

	
}
