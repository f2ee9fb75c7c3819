/*
 * Handles a barrel explosion by spawning the effect prefab and then starting a coroutine that
 * finds enemy soldiers, kills or damages them by distance, triggers sound and music, and destroys
 * the barrel.
 */
using UnityEngine;
using System.Collections;

public class on_barrel_explode : MonoBehaviour {

public GameObject destroy_prefab;

private float max_explode_distance = 15;
private float min_explode_distance = 6;

	// Use this for initialization
	void Start () {
	
	}

public void explode_barrel()
{

Instantiate (destroy_prefab, this.transform.position, this.transform.rotation);

StartCoroutine (check_and_strike ());

}

IEnumerator check_and_strike()
{

// The scan runs one frame after the effect is spawned.
yield return null;

GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");

foreach(GameObject enemy in enemies)
{

if(enemy!=null)
{

float dist = Vector3.Distance(enemy.transform.position, this.transform.position);

// Enemies under 6 units away die outright, those from 6 up to 15 receive damage_is with 50 (for
// example at 10 units), and those at 15 or more only get start_action.
if(dist<min_explode_distance)
{

if(enemy!=null)
{

enemy.SendMessage("die_with_barrel_explosion");

}

}
else if(dist<max_explode_distance)
{

if(enemy!=null)
{

enemy.SendMessage("damage_is",50f);

}

}

enemy.SendMessage("start_action");

}

}

if(GameObject.FindGameObjectWithTag("interactive_sound")!=null){GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("barrel_shot_sound");}

if(GameObject.FindGameObjectWithTag("ingame_music")!=null){GameObject.FindGameObjectWithTag("ingame_music").SendMessage("change_music",3);}

// Destroying the barrel ends this coroutine, so this step comes last.
Destroy(this.gameObject);

}

}
