/*
 * Tracks an enemy's health and destroys the object once it reaches zero or below.
 */
using UnityEngine;

public class enemy_damage_manager : MonoBehaviour {

	public float total_health = 100;

	void Start() {
	}

	public void damage_is(float damage_amount) {
		// For example, 100 health minus a 100 hit leaves 0, which is enough to destroy the object.
		total_health = total_health - damage_amount;
		manipulate_health_issues();
	}

	/// <summary>
	/// Removes the object at once, whatever health remains.
	/// </summary>
	public void die_with_barrel_explosion() {
		Destroy(gameObject);
	}

	public void manipulate_health_issues() {
		if(total_health<=0)  {
			Destroy(gameObject);
		}
	}
}
