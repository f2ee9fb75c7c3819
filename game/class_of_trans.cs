/*
 * Serializable wrapper, so an array of transform arrays can be a field.
 */
using UnityEngine;

[System.Serializable]
public class class_of_trans {
	public Transform[] trasn;
}
