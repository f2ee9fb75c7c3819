/*
 * Declares a component type with no members.
 */
using UnityEngine;

public class position_distributor : MonoBehaviour {
}
