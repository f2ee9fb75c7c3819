/*
 * Animates the alpha of the renderer material's _TintColor. fade_out raises alpha from 0 and stops
 * at 0.5. fade_in lowers alpha from its current value to 0. Update moves alpha by 0.7 per scaled
 * second.
 */
using UnityEngine;

public class fade_in_out : MonoBehaviour {

	Material mat_to_fade;
	public Renderer render_to_fade;
	bool is_fade_out;
	bool is_fade_in;
	float fade_out_value;
	float fade_in_value;
	Color start_color;
	Color end_color;
	float duration = 1;
	float lerper;
	void Start() {
		is_fade_in = false;
	}

	void Update() {
		if(is_fade_out) {
			// Starting from 0, alpha reaches 0.5 after about 0.71 seconds (0.5 / 0.7).
			end_color.a = Mathf.MoveTowards(end_color.a,1,0.7f*Time.deltaTime);
			render_to_fade.material.SetColor("_TintColor",end_color);
			if(end_color.a>=fade_out_value) {
				lerper = 0;
				is_fade_out = false;
			}
		}
		if(is_fade_in) {
			end_color.a = Mathf.MoveTowards(end_color.a,fade_in_value,0.7f*Time.deltaTime);
			render_to_fade.material.SetColor("_TintColor",end_color);
			// MoveTowards lands exactly on 0, so this check ends the fade on the frame it arrives.
			if(end_color.a<=fade_in_value) {
				lerper = 0;
				is_fade_in = false;
			}
		}
	}
	public void fade_in() {
		is_fade_in = true;
		fade_in_value = 0;
		start_color =  render_to_fade.material.GetColor("_TintColor");
		end_color = start_color;
	}

	public void fade_out() {
		is_fade_out = true;
		fade_out_value = 0.5f;
		start_color =  render_to_fade.material.GetColor("_TintColor");
		end_color = new Color(start_color.r,start_color.g,start_color.b,0);
	}
}
