/*
 * Once is_alert is set, runs the object toward run_point at 2 units a second, setting the
 * animator's running flag every frame.
 */
using UnityEngine;

public class running_alert : MonoBehaviour {

	[HideInInspector]
	public bool is_alert;
	public Transform run_point;
	float speed = 2;

	void Update() {
		if(is_alert) {
			GetComponent<Animator>().SetBool("running",true);
			transform.position = Vector3.MoveTowards(transform.position, run_point.position, speed * Time.deltaTime);
			transform.LookAt(run_point);
		}
	}
}
