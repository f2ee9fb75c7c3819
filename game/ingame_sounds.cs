/*
 * Plays each of eight clips once on the AudioSource of the same object, and only while the saved
 * sound volume is above zero; the volume scale is always 1, so the saved value only gates playback
 * and does not set loudness.
 */
using UnityEngine;

public class ingame_sounds : MonoBehaviour {
	public AudioClip fire_sound;
	public AudioClip you_spotted;
	public AudioClip wave_sound;
	public AudioClip golden_shot;
	public AudioClip scream_sound;
	public AudioClip barrel_sound;
	public AudioClip moving_sound;
	public AudioClip hit_sound;

	/// <summary>
	/// With no saved "sound_value" the volume reads 0 and nothing plays; each call looks up the
	/// AudioSource again.
	/// </summary>
	public void play_fire_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(fire_sound, 1.0F);
	}

	public void play_you_spotted()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(you_spotted, 1.0F);
	}

	public void play_wave_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(wave_sound, 1.0F);
	}

	public void play_golden_shot()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(golden_shot, 1.0F);
	}

	public void play_scream_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(scream_sound, 1.0F);
	}

	public void barrel_shot_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(barrel_sound, 1.0F);
	}

	public void play_moving_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(moving_sound, 1.0F);
	}

	public void play_hit_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(hit_sound, 1.0F);
	}
}
