/*
 * A singleton holding a zoom factor, 1 by default.
 */
using UnityEngine;

public class game_data : Singleton<game_data> {
	public float zoom = 1;
}
