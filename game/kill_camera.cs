/*
 * Once start_backing is called, moves the object toward the main camera at 40 units a second,
 * easing its rotation a fifth of the way each frame; on arrival it clears the golden bullet flag
 * and destroys itself.
 */
using UnityEngine;

public class kill_camera : MonoBehaviour {

	bool is_backing;
	float speed = 40;

	public void start_backing(GameObject golden_bullet) {
		is_backing = true;
	}

	void Update() {
		if(!is_backing) {
			return;
		}
		Transform main_cam = Camera.main.transform;
		transform.position = Vector3.MoveTowards(transform.position,main_cam.position, speed*Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, main_cam.rotation, 0.2f);
		// Back at the main camera the golden shot is over.
		if(transform.position == main_cam.position) {
			golden_effect_controller.is_golden_bullet = false;
			Destroy(gameObject);
		}
	}
}
