/*
 * Holds one group of destination transforms per entry.
 */
using UnityEngine;

public class dest_positions : MonoBehaviour {
	public class_of_trans[] array_class_of_trans;
}
