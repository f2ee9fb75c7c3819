/*
 * Reacts to a soldier or target being hit. damage_is first re-enables the animator on the object
 * found under the enemy_soldier tag and alerts any hostage. If that object walks with
 * gentle_man_walk and has not reached its goal, the hit loses the game. Otherwise this object
 * plays its death animation, is retagged dead_soldier, and raises GameManager.soldier_killed.
 */
using UnityEngine;

public class target_damage : MonoBehaviour {

private bool once;

[HideInInspector]
public bool target_alert;

private GameManager game_manager_script;
private InGameGUI gui_script;

public GameObject blood_prefab;

public Transform blood_spwan_pos;

public Animator animator;
public bool car;

private carmover targetcar;

private array_start_pos array_start_pos_script;

private float speed;

	// Use this for initialization
	void Start () {

gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

// Only objects marked car look up the tagged target car; all others keep targetcar null, so their
// stop calls are skipped.
if(car){targetcar = GameObject.FindGameObjectWithTag("targetcar").GetComponent<carmover>();}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

public void damage_is(float damage_done)
{

if(GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<gentle_man_walk>()!=null){
GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<Animator>().enabled = true;
GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<gentle_man_walk>().enabled = false;
}

if(GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<move_toward>()!=null){
GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<Animator>().enabled = true;
}

if(GameObject.FindGameObjectWithTag("hostage")!=null)
{

GameObject.FindGameObjectWithTag("hostage").GetComponent<hostage_controller>().is_alert = true;

}

// The branch is chosen by the single object that the tag search returns, which need not be this
// object.
if(GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<gentle_man_walk>()!=null && !GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<gentle_man_walk>().is_reached)
{

gui_script.SendMessage("bullet_fired");

animator.SetBool("died",true);

if(targetcar!=null){targetcar.stop();}

GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();

}
else
{
gui_script.SendMessage("bullet_fired");

animator.SetBool("died",true);

// Retagging removes this object from GameManager's enemy_soldier search, so the win check can
// eventually find an empty list.
this.gameObject.tag="dead_soldier";

if(targetcar!=null){targetcar.stop();}

GameManager.soldier_killed++;

gui_script.update_soldier_killed();

if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_you_spotted");}

}

}

public void died_actions()
{

}

public void blood_effect()
{

Instantiate(blood_prefab,this.blood_spwan_pos.position,Quaternion.identity);

}

public void start_view()
{

}

}
