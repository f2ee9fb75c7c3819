/*
 * Remembers and hides the panel it opened from; back shows that panel and hides the store, so
 * prev_panel_rec must come first.
 */
using UnityEngine;

public class store : MonoBehaviour {

	GameObject prev_panel;

	public void prev_panel_rec(GameObject panel) {
		prev_panel = panel;
		panel.SetActive(false);
	}

	public void back_btn_pressed() {
		prev_panel.SetActive(true);
		gameObject.SetActive(false);
	}
}
