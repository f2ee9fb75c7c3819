/*
 * Shares a weapon-selection flag and the saved sound volume, 0 when unset.
 */
using UnityEngine;

public class GameManager1 : MonoBehaviour {

	public static bool make_weapon_selection;

	public static float sound_volume {
		get {
			return PlayerPrefs.GetFloat("sound_value");
		}
	}
}
