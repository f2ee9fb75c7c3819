/*
 * Holds the in-game HUD: Start clears a static arrival flag that gentle_man_walk sets,
 * update_soldier_killed copies GameManager.soldier_killed into the kill text, and game_is_ended
 * shows exactly one of the won and lost panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour {

	public static bool agent_arrive_or_not;
	[HideInInspector]
	public int total_level_rockets;
	public Text soldier_killed_text;
	public GameObject won_panel;
	public GameObject lost_panel;
	int bullets_hit;

	void Start() {
		agent_arrive_or_not = false;
	}

	public void update_soldier_killed() {
		soldier_killed_text.text = GameManager.soldier_killed.ToString();
	}

	public void bullet_fired() {
		bullets_hit++;
	}

	public void game_is_ended(bool is_won) {
		won_panel.SetActive(is_won);
		lost_panel.SetActive(!is_won);
	}
}
