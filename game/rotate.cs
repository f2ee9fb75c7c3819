/*
 * Spins its object each frame about one local axis named by rotate_along; unmatched strings leave
 * it still.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	public string rotate_along="y";
	public float speed = 10f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (rotate_along=="y") {
			// Scaling by deltaTime makes speed degrees per second: 10 at 60 fps is about 0.17
			// degrees per frame.
			transform.Rotate (0, speed * Time.deltaTime , 0);
		}
		else if (rotate_along=="x") {
			transform.Rotate (speed * Time.deltaTime , 0 , 0);
		}
		else if (rotate_along=="z") {
			transform.Rotate (0, 0, speed*Time.deltaTime);
		}
		else if (rotate_along=="-z") {
			transform.Rotate (0, 0, -speed*Time.deltaTime);
		}
		else if (rotate_along=="-x") {
			transform.Rotate (-speed * Time.deltaTime , 0 , 0);
		}
	}
}
