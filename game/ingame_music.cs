/*
 * Plays the attached AudioSource on start; change_music stops it, swaps in ingame_playing_music
 * unless given 1 or 2, then restarts playback.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class ingame_music : MonoBehaviour {

	public AudioClip ingame_playing_music;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource> ().Play ();
	}

	public void change_music(int i) {
		GetComponent<AudioSource> ().Stop ();

		if (i == 1) {
		} else if (i == 2) {
		} else {
			GetComponent<AudioSource> ().clip = ingame_playing_music;
		}

		GetComponent<AudioSource> ().Play ();
	}
}
