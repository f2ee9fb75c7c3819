/*
 * Moves the bullet toward target at speed_of_bullet units a second, destroying it once it reaches
 * the point exactly.
 */
using UnityEngine;

public class enemy_bullet_mover : MonoBehaviour {
	[HideInInspector]
	public Vector3 target;
	public float speed_of_bullet = 50;

	void Update() {
		transform.position = Vector3.MoveTowards(transform.position,target, speed_of_bullet*Time.deltaTime);
		if(transform.position == target) {
			Destroy(gameObject);
		}
	}
}
