// Stand-in for the ad network's custom banner, not the real service: no ad network is reached
// here, so the banner never loads. Only a test's own code may set the flag.
using UnityEngine;

public class Fb_custom_banner : MonoBehaviour {
	[HideInInspector]
	public bool is_loaded_fb_custom_banner;
}
