/*
 * Holds bullet settings that the bullet scripts share: the damage a simple bullet deals, a sound
 * flag, and the tag that counts as an enemy. Other scripts reach it through Instance, and
 * should_golden_bullet decides which bullet prefab the shooter spawns.
 */
using UnityEngine;
public class bullet_manager : Singleton<bullet_manager> {
	[HideInInspector]
	public float bullet_damage_capacity = 100;
	[HideInInspector]	
	public bool is_sound_on = true;
	string enemy_tag = "enemy_soldier";
	//Mono Singleton Pattern.
	public static bullet_manager Instance {
		get {
			return mInstance;
		}
		set {
			mInstance = value;
		}
	}
	
		
	void Start() {
	}
		
	/// <summary>
	/// The result depends only on whether any object carries the current enemy tag. If one is found
	/// it returns true, whatever the counts are; if none is found it returns false.
	/// </summary>
	public  bool should_golden_bullet(GameObject obj) {
		if(GameObject.FindGameObjectWithTag(enemy_tag)!=null) {
		if(GameObject.FindGameObjectsWithTag(enemy_tag).Length==1 || GameObject.FindGameObjectsWithTag("body").Length==1) {
			return true;
		}
		return true;
		}
		return false;
	}
	
	public void set_enemy_tag(string tag_string) {
		// An empty string is ignored, so the previous tag stays in use.
		if(tag_string==string.Empty) {
			return;
		}
		enemy_tag = tag_string;
	}
	
	public void set_bullet_damage_capacity(float new_capacity) {
		bullet_damage_capacity = new_capacity;
	}
}
