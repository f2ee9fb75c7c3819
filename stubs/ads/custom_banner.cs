// Stand-in for a custom promo banner of the ad network, not the real service: it only closes.
using UnityEngine;

public class custom_banner : MonoBehaviour {

	public void close_btn_banner() {
		gameObject.SetActive(false);
	}
}
