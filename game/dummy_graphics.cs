/*
 * Draws a centred crosshair and a Fire button. Fire casts a ray through the screen centre and, if
 * it hits a collider, spawns either the golden or the simple bullet prefab at the camera. It then
 * sends the hit point and the hit object to that bullet by message.
 */
using UnityEngine;

public class dummy_graphics : MonoBehaviour {

	public Texture2D cross_hair;

	float screen_width_mid;
	float screen_height_mid;

	public GameObject simple_bullet;
	public GameObject golden_bullet;

	void Start() {

		// The centre is cached once here, so later rays use the screen size from Start.
		screen_width_mid = Screen.width*0.5f;
		screen_height_mid = Screen.height*0.5f;


	}


	void OnGUI() {
		// The texture's top-left corner is offset by half its size, so it sits exactly on screen
		// centre.
		GUI.DrawTexture (new Rect (Screen.width * 0.5f - cross_hair.width * 0.5f, Screen.height * 0.5f - cross_hair.height * 0.5f, cross_hair.width, cross_hair.height), cross_hair);
		if(GUI.Button(new Rect(0,0,100,100),"Fire")) {
			fire_pressed();
		}
	}

	public void fire_pressed() {
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(screen_width_mid,screen_height_mid,0)), out hit)) {
			GameObject bullet = bullet_manager.Instance.should_golden_bullet(hit.collider.gameObject) ? golden_bullet : simple_bullet;
			bullet = Instantiate(bullet, Camera.main.transform.position, Camera.main.transform.rotation);
			// SendMessage needs a receiver on the bullet; both bullet scripts define
			// set_final_target and set_final_gb.
			bullet.SendMessage("set_final_target", hit.point);
			bullet.SendMessage("set_final_gb", hit.collider.gameObject);
		}
	}

}
