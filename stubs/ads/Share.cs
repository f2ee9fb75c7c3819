// Stand-in for the platform's share sheet, not the real one: it prints what it would share.
using UnityEngine;

public class Share : MonoBehaviour {

	public void share_game() {
		Debug.Log("share: " + links.rate_us_link);
	}
}
