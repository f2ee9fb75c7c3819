/*
 * Walks an animated object through moving_positions at a fixed speed. Reaching the last point
 * calls the game manager's game_lost_called.
 */
using UnityEngine;

public class move_toward : MonoBehaviour {

	public Transform[] moving_positions;
	public float speed = 0.5f;
	int point_index = 0;
	bool is_moving;

	void Start() {
		gameObject.GetComponent<Animator>().speed = 0.7f;
		// The first call moves point_index from 0 to 1, so index 0 is only the start point.
		set_target();
	}
	void Update() {
		if(is_moving) {
			float step = speed *  Time.deltaTime;
			// Each waypoint counts as reached within 0.2 units.
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, moving_positions[point_index].position, step);
			gameObject.transform.LookAt(moving_positions[point_index]);
			float distance_to_point = Vector3.Distance(gameObject.transform.position,moving_positions[point_index].position);
			if(distance_to_point<=0.2f) {
				is_moving = false;
				set_target();
				
			}
		}
	}

	public void set_target() {
		// With 3 points, arrivals go to index 1 and then 2. Reaching 2 meets 2 >= 2, which ends
		// the game. With a single point, Start ends the game at once.
		if(point_index>=moving_positions.Length-1) {
			is_moving = false;
			point_index = 0;
			GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();
		}else {
			point_index++;
			is_moving = true;
		}
	}
}
