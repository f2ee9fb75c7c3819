/*
 * Plays one-shot sound effects through the AudioSource on the same GameObject, with each method
 * playing its own assigned clip at a fixed volume scale. Every method first checks the shared
 * static GameManager1.sound_volume and plays nothing when it is zero or below. The player-killed
 * sound picks one clip at random from an array.
 */
using UnityEngine;

public class PlayFX : MonoBehaviour {
	public AudioClip click;
	public AudioClip air_strike_sound;
	public AudioClip request_air_strike;
	public AudioClip open_fire;
	public AudioClip weapon_sound;
	public AudioClip mission_accomplish;
	public AudioClip under_heavy_fire;
	public AudioClip[]  player_killed;
	public AudioClip play_sound;

	/// <summary>
	/// The second PlayOneShot argument scales volume: this click plays at 0.3, and the event sounds
	/// play at 1.0.
	/// </summary>
	public void Click()
	{
		if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(click, 0.3F);
	}
	public void play_btn_pressed()
	{
		if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(play_sound, 0.5F);
		
	}
	public void Weapon_btn_pressed()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(weapon_sound, 0.6F);
		
	}
	
	public void play_air_strike_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(air_strike_sound, 1.0F);
		
	}
	
	public void play_request_air_strike()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(request_air_strike, 1.0F);
		
	}

	public void play_open_fire_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(open_fire, 1.0F);
		
	}

	public void play_mission_accomplish_sound()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(mission_accomplish, 1.0F);
		
	}
	
	public void play_under_heavy_fire()
	{if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(under_heavy_fire, 1.0F);
		
	}

	public void play_player_killed_sound()
	{
		// Integer Random.Range excludes its upper bound, so with three clips the index is 0, 1 or
		// 2.
		int random_index = Random.Range(0,player_killed.Length);
		if(GameManager1.sound_volume>0)
		GetComponent<AudioSource>().PlayOneShot(player_killed[random_index], 1.0F);
		
	}
	
}
