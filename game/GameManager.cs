/*
 * Tracks a level's kill counts in static fields and decides when the level ends and whether it was
 * won. Awake reads the level's humvee and helicopter targets from the enemy spawner, Start resets
 * the shared counters, and Update, once waves are completed, checks for a win every sixth frame.
 * Losses arrive through player_dead or game_lost_called, and wins through Update or
 * game_won_called. Every path funnels into call_game_end, which sends the result to this object as
 * a game_is_ended message.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

/// <summary>
/// Other scripts increment these shared counters, and Start zeroes all of them except level_no.
/// </summary>
public static int level_no;
public static int humvee_destroyed;
public static int heli_destroyed;
public static int soldier_killed;
public static bool waves_completed;
public static int head_shot_count;

private int counter;

private bool is_game_end;

private int max_humvee;
private int max_heli;

private bool game_end_called;

private bool once;
private array_start_pos array_start_pos_script;

[HideInInspector]
public bool is_game_status;
[HideInInspector]
public bool is_game_ended_or_not;

void Awake () 
{

enemy_spawner enemy_spawner_script = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();

// level_no indexes the spawner's per-level arrays, so it must hold a valid index before this Awake
// runs.
max_humvee = enemy_spawner_script.number_of_humvees[GameManager.level_no];
max_heli = enemy_spawner_script.number_of_helis[GameManager.level_no];

}

void Start () 
{

humvee_destroyed = 0;
heli_destroyed = 0;

soldier_killed = 0;
waves_completed = false;
once = false;

head_shot_count = 0;

is_game_ended_or_not = false;

is_game_end = false;

array_start_pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();

}
	
// Update is called once per frame
void Update () {

if(is_game_end){return;}

if(!waves_completed){return;}

if(soldier_killed>=2 && !once && array_start_pos_script.is_escape_mission)
{
GameObject.FindGameObjectWithTag("env").SendMessage("spawn_gentle_man");
once = true;
}

counter++;

// Frames are counted only after the waves complete; when counter reaches 6 it restarts, so the tag
// search runs on every sixth frame.
if(counter>=6)
{

	counter = 0;

	GameObject[] enemy_soldier_array = GameObject.FindGameObjectsWithTag("enemy_soldier");
	
    // A win needs no object still tagged enemy_soldier and both vehicle quotas met; soldiers
    // retagged dead_soldier no longer count toward the first condition.
    if(enemy_soldier_array.Length<=0 && humvee_destroyed>=max_humvee && heli_destroyed>=max_heli)
	{

            if(!InGameGUI.agent_arrive_or_not)
			{

			       // If the agent has not arrived, only a simple level may end here; otherwise
			       // Update returns and the check repeats six frames later.
			       if(!array_start_pos_script.is_simple_level){return;}

			}

			is_game_end = true;

			is_game_status = true;
			call_game_end();

	}
}

}

public void call_game_end()
{

is_game_ended_or_not = true;

// The end message is scheduled once, but is_game_status is read 0.4 s later, so a later loss in
// that window sets the sent result. A loss sets is_game_end, so no win follows it.
if(!game_end_called)
{
game_end_called = true;
Invoke("send_msg_for_game_end", 0.4f);

}

}

public void send_msg_for_game_end()
{

this.gameObject.SendMessage("game_is_ended",is_game_status);

}

public void player_dead()
{

is_game_end = true;
is_game_status = false;

call_game_end();

}

public bool is_game_ended()
{

return game_end_called;

}

public void game_lost_called()
{

is_game_end = true;
is_game_status = false;

call_game_end();

}

public void game_won_called()
{

// A loss that is already recorded blocks any later win.
if(is_game_end){return;}
is_game_status = true;

call_game_end();

}

}
