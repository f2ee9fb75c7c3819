/*
 * Walks the object through moving_positions in order at speed units a second, facing the current
 * one; within 0.2 units of a waypoint it moves on, and at the last it stops and sets
 * InGameGUI.agent_arrive_or_not.
 */
using UnityEngine;

public class gentle_man_walk : MonoBehaviour {

	public Transform[] moving_positions;
	public float speed = 0.5f;
	[HideInInspector]
	public bool is_reached;
	int point_index = 0;

	void Update() {
		if(is_reached) {
			return;
		}
		float step = speed *  Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, moving_positions[point_index].position, step);
		transform.LookAt(moving_positions[point_index]);
		if(Vector3.Distance(transform.position,moving_positions[point_index].position)<=0.2f) {
			// The agent has arrived at the last waypoint.
			if(point_index>=moving_positions.Length-1) {
				is_reached = true;
				InGameGUI.agent_arrive_or_not = true;
			}else {
				point_index++;
			}
		}
	}
}
