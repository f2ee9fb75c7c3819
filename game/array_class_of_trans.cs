/*
 * Holds one group of transforms per entry, filled by the scene builder.
 */
using UnityEngine;

public class array_class_of_trans : MonoBehaviour {
	public class_of_trans[] class_of_trans_array;
}
