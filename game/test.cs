/*
 * Shows the zoom level as a label and opens the more-games links.
 */
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour {

	public Text zoom_level_text;
	
	void Start() {
		// For example, a zoom of 2 shows "20X".
		zoom_level_text.text = (game_data.Instance.zoom*10).ToString() + "X";
	}

	public void onlick_more_games() {
		Application.OpenURL(links.more_games_link);
	}



	public void open_more_games1() {
		Application.OpenURL(links.more_games_link1);
	}
}
