/*
 * Marks whether the gun is attacking, with the flag hidden from the inspector.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	[HideInInspector]
	public bool is_attacking;
}
