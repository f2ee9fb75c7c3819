/*
 * Holds a level's spawn and vehicle start points and mission flags; spawn_gentle_man activates the
 * hidden gentle man object.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour {

	public bool is_escape_mission;
	public bool is_simple_level;
	public GameObject cam_obj;
	public Transform[] array_enemy_pos;
	public class_of_trans humvee_start_pos;
	public class_of_trans heli_start_pos;
	public GameObject gentle_man;

	public void spawn_gentle_man() {
		gentle_man.SetActive(true);
	}
}
