using UnityEngine;

public class gentle_man_walk : MonoBehaviour {

	public Transform[] moving_positions;
	public float speed = 0.5f;
	[HideInInspector]
	public bool is_reached;
	int f = 0;

	void Update() {
		if(is_reached) {
			return;
		}
		float step = speed *  Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, moving_positions[f].position, step);
		transform.LookAt(moving_positions[f]);
		if(Vector3.Distance(transform.position,moving_positions[f].position)<=0.2f) {
			// The agent has arrived at the last waypoint.
			if(f>=moving_positions.Length-1) {
				is_reached = true;
				InGameGUI.agent_arrive_or_not = true;
			}else {
				f++;
			}
		}
	}
}
