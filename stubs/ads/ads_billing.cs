// Stand-in for the in-app billing service, not the real store: no purchase can be made here, so
// buying "remove ads" always answers unpaid and changes nothing.
using UnityEngine;

public class ads_billing : MonoBehaviour {

	public void buy_remove_ads() {
		Debug.Log("billing: remove ads not purchased");
	}
}
