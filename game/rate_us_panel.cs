/*
 * Runs a rate-us panel. A static flag is set while the panel is open. Both rate buttons open the
 * store link and store rate_us_pressed = 1 in PlayerPrefs, then hide the panel.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {
	public static bool is_rate_us = false;

	void OnEnable() {
		// Set on every enable; each button below clears it before hiding the panel.
		is_rate_us = true;
	}

	public void rate_us_pressed() {
		Application.OpenURL(links.rate_us_link);
		PlayerPrefs.SetInt("rate_us_pressed",1);
		is_rate_us = false;
		gameObject.SetActive(false);
	}

	public void rate_us_ingame_pressed() {
		Application.OpenURL(links.rate_us_link);
		is_rate_us = false;
		PlayerPrefs.SetInt("rate_us_pressed",1);
		gameObject.SetActive(false);
	}

	public void close_ingame_pressed() {
		is_rate_us = false;
		gameObject.SetActive(false);
	}

	public void close_main_menu_pressed() {
		// Quits the application instead of only closing the panel.
		Application.Quit();
	}
}
