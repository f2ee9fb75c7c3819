/*
 * Clears the shared golden-bullet flag when this object starts.
 */
using UnityEngine;

public class golden_bullet_setter : MonoBehaviour {

	void Start() {
		golden_effect_controller.is_golden_bullet = false;
	}
}
