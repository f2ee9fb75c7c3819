/*
 * Detaches the object to the scene root at start, so it stops following its parent.
 */
using UnityEngine;

public class remove_parent : MonoBehaviour {

	void Start() {
		transform.parent = null;
	}
}
