/*
 * Moves a pedestrian through moving_positions, treating each point as reached within 0.1 units.
 * The first branch is a calm walk that ends after the last point. The other branch runs while
 * alerted or after the walk ends: it sets the running animation and keeps cycling through the
 * points.
 */
using UnityEngine;

public class padestarian_moving : MonoBehaviour {
	public Transform[] moving_positions;
	public float speed = 1;
	int point_index;
	int condition;
	bool is_moving;
	GameObject instant_obj;
	int rand;
	[HideInInspector]
	public bool pad_alert;
	void Start() {
		condition = moving_positions.Length;
		// point_index starts at 1, so index 0 is only the start point and at least two waypoints are
		// needed.
		point_index++;
		is_moving = true;
	}

	void Update() {
		if(is_moving && !pad_alert) {
			float step = speed *  Time.deltaTime;
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moving_positions[point_index].position, step);
			gameObject.transform.LookAt(moving_positions[point_index]);
			float distance_to_point = Vector3.Distance(gameObject.transform.position,moving_positions[point_index].position);
			if(distance_to_point<=0.1f) {
				point_index++;
				// Both branches wrap to index 0 and clear is_moving, so the next frames take the
				// running branch.
				if(point_index>=moving_positions.Length) {
					
					point_index = 0;
					is_moving = false;
					
				}
			}
		}else {
			// Also reached when is_moving is false, so a finished walk turns into an endless
			// running loop.
			gameObject.GetComponent<Animator>().SetBool("running",true);
			float step = speed *  Time.deltaTime;
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moving_positions[point_index].position, step);
			gameObject.transform.LookAt(moving_positions[point_index]);
			float distance_to_point = Vector3.Distance(gameObject.transform.position,moving_positions[point_index].position);
			if(distance_to_point<=0.1f) {
				point_index++;
				if(point_index>=moving_positions.Length) {
					
					point_index = 0;
					is_moving = false;
					
				}
			}
		}

	}
}
