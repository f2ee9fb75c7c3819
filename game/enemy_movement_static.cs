/*
 * Moves an enemy between waypoints, pausing between them to play idle animations, and hands
 * control to enemy_attacking_static after a hit or a reaction animation. Update walks the enemy
 * toward target_transform and, on arrival, play_idle_anim starts an idle state. check_end_state
 * then watches the Animator until that named state ends and picks the next step. Waypoints come
 * from the env object's array_class_of_trans row chosen by the spawn id, so my_spawn_id has to be
 * called before request_for_next_pos runs. While golden_effect_controller.is_golden_bullet is set,
 * Update does nothing at all.
 */
using UnityEngine;

public class enemy_movement_static : MonoBehaviour
{

    /// <summary>
    /// Movement in world units per second; Update scales it by Time.deltaTime.
    /// </summary>
    public float speed = 15f;
    public Animator anim_controller;
    public bool look_at_player = true;

    private position_distributor normal_pos_distributor;
    private int mover_pos_number = -1;
    private Transform target_transform;
    private bool is_normal_moving = false;


    private array_class_of_trans wandering_class_trans;
	
	/// <summary>
	/// These two flags form a two-phase wait: first until the Animator enters current_state_name,
	/// then until it leaves it, which is when check_end_state acts. Without the first phase the
	/// check could fire on the frame the parameters are set, before the Animator has switched
	/// state.
	/// </summary>
	private bool waiting_end_state=false;
	private bool wait_for_anim_start=false;
	
	
	/// <summary>
	/// Animator state names compared with current_state_name: index 0 idle, 1 hit while walking, 2
	/// reaction, 3 hit while idle.
	/// </summary>
	private string[] states = new string[]{"idle_state","hit_state","first_reaction_state","hit_state_2"};
    private string current_state_name=string.Empty;
	private bool has_reacted=false;

    /// <summary>
    /// Index of the current waypoint; starting at -1 makes the first request_for_next_pos pick
    /// index 0.
    /// </summary>
    private int switcher=-1;
    private bool is_hitted = false;
    /// <summary>
    /// Frame counter that limits the arrival distance check to every fifth moving frame.
    /// </summary>
    private int counter = 0;
    private int my_spawn_id_is = -1;
    private bool golden_bullet_start=false;

    void Awake()
    {
      
    }
	
	void Start()
    {
		wandering_class_trans = GameObject.FindGameObjectWithTag("env").GetComponent<array_class_of_trans>();
		if(look_at_player)
        {
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.position);
        }

    }
	
	void Update()
	{
        // While the golden bullet effect is active the enemy freezes completely: no movement and
        // no tracking of animation states.
        if(golden_effect_controller.is_golden_bullet)
            return;

        // Set by stop_movement, so movement resumes on the first frame after the effect ends.
        if(golden_bullet_start)
        {
            golden_bullet_start=false;
            start_movement();
        }


        if (is_normal_moving)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target_transform.position, step);
            transform.LookAt(target_transform);
            counter++;
            if (counter >= 5)
            {
                counter = 0;
                float distance = Vector3.Distance(transform.position, target_transform.position);
                // Arrival tolerance of 0.2 units; MoveTowards does not overshoot the target, so a
                // moving enemy eventually lands inside it.
                if (distance <= 0.2f)
                {

                    is_normal_moving = false;
                    play_idle_anim();
                }
            }
        }

        if(waiting_end_state)
        {
            if(wait_for_anim_start)
            {
                if(anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name))
                {
                    wait_for_anim_start = false;
                }
            }else
            {
                check_end_state();
            }
        }

	}

    public void check_end_state()
     {

        // Acts only once the Animator has left the state being waited on.
        if(!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name))
         {
            waiting_end_state=false;
			
			// Idle finished: walk on to the next waypoint.
			if(current_state_name==states[0])
			{
                anim_controller.SetFloat("mover_speed", 0.2f);
                request_for_next_pos();
				
			}else if(current_state_name==states[1])
            {
				anim_controller.SetBool("being_hit",false);
				// has_reacted lets the reaction animation play only once per enemy.
				if(!has_reacted)
				{
					has_reacted=true;
					anim_controller.SetBool("being_react",true);
		         // Random.Range with int arguments excludes the upper bound and returns 0, 1 or 2,
		         // so the alternate reaction (1.0) is picked about one time in three.
		         if( Random.Range(0,3)==1)
		         {
                     anim_controller.SetFloat("rand_reaction",1.0f);
		         }
		         else
		         {
                     anim_controller.SetFloat("rand_reaction",0.0f);
		         }
		         waiting_end_state=true;
		         wait_for_anim_start=true;
                 current_state_name=states[2];
				}

            }else if(current_state_name==states[2])
            {
				anim_controller.SetBool("being_react",false);
                // Reaction finished: the script disables itself, and enemy_attacking_static, if
                // present, is enabled and given the spawn id.
                this.enabled = false;
				if(GetComponent<enemy_attacking_static>()!=null)
				{
                    GetComponent<enemy_attacking_static>().enabled = true;
					GetComponent<enemy_attacking_static>().my_spawn_id(my_spawn_id_is);
				}
        }
            else if (current_state_name == states[3])
            {
                // Hit while idle: hands over to enemy_attacking_static directly, without a
                // reaction.
                anim_controller.SetFloat("mover_speed", 0.2f);
                anim_controller.SetBool("being_hit", false);
                 this.enabled = false;
                 if(GetComponent<enemy_attacking_static>()!=null)
                {
                    GetComponent<enemy_attacking_static>().enabled = true;
                    GetComponent<enemy_attacking_static>().my_spawn_id(my_spawn_id_is);
                }
            }
         }
	
    }

     public void play_idle_anim()
     {
     
     // An integer from 0 to 2 selects one of the idle variations through the rand_idle parameter.
     int random=Random.Range(0,3);
     anim_controller.SetFloat("rand_idle",random);
	 // mover_speed 0.1 marks the idle phase; hit_play_2 tests for a value below 0.11 to recognise
	 // it.
	 anim_controller.SetFloat("mover_speed", 0.1f);
	 waiting_end_state=true;
	 wait_for_anim_start=true;
	 current_state_name=states[0];
     }
	 
	 
     public void move_to_next_pos()
     {
     anim_controller.SetFloat("mover_speed", 0.2f);
     is_normal_moving = true;
     }
	 
	 
	 
     public void request_for_next_pos()
     {
     
     // The default spawn id of -1 is not a valid row index. Example: with three waypoints
     // upper_limit is 2, and switcher runs -1, 0, 1, 2, 0, 1 and so on.
     int upper_limit=wandering_class_trans.class_of_trans_array[my_spawn_id_is].trasn.Length;
     upper_limit--;
    
	if(switcher==upper_limit)
	{
	switcher=0;
	}else
	{
	switcher++;
	}
      Transform target_trans=wandering_class_trans.class_of_trans_array[my_spawn_id_is].trasn[switcher];
      next_pos_is(target_trans,switcher);
     
    }
     public void next_pos_is(Transform target_transform_is, int next_pos_number)
     {
     // Update reads this target for MoveTowards and LookAt.
     target_transform = target_transform_is;
     anim_controller.SetFloat("mover_speed", 0.2f);
     is_normal_moving = true;
    
     }


    public void hit_play_2()
     {
        // Once is_hitted is set, every later start_action call returns without doing anything.
        if(!is_hitted)
           is_hitted = true;


        // A hit while walking plays hit_state; check_end_state may then start the single reaction.
        if (is_normal_moving)
        {
            is_normal_moving = false;
            anim_controller.SetBool("being_hit", true);
            waiting_end_state = true;
            wait_for_anim_start = true;
            current_state_name = states[1];
        }else if(anim_controller.GetFloat("mover_speed") < 0.11f)
        {
           
            // Reached when the enemy is not walking and mover_speed holds the idle value 0.1. A
            // hit in any other state, such as during a reaction at 0.2, only sets is_hitted.
            anim_controller.SetBool("being_hit", true);
            waiting_end_state = true;
            wait_for_anim_start = true;
            current_state_name = states[3];
        }
    }
   public void start_action()
   {

        // Skipped entirely once the enemy has been hit.
        if(is_hitted)
            return;
            if (is_normal_moving)
            {
                is_normal_moving = false;
                if (!has_reacted)
                {
                    has_reacted = true;
                    anim_controller.SetBool("being_react", true);
                    if (Random.Range(0, 3) == 1)
                    {
                        anim_controller.SetFloat("rand_reaction", 1.0f);
                    }
                    else
                    {
                        anim_controller.SetFloat("rand_reaction", 0.0f);
                    }
                    waiting_end_state = true;
                    wait_for_anim_start = true;
                    current_state_name = states[2];
            }
            }
         // Whether or not a reaction was started above, the script disables itself here and
         // enables enemy_attacking_static with the current spawn id.
         anim_controller.SetBool("being_hit", false);
         this.enabled = false;
         if (GetComponent<enemy_attacking_static>() != null)
         {
         GetComponent<enemy_attacking_static>().enabled = true;
         GetComponent<enemy_attacking_static>().my_spawn_id(my_spawn_id_is);
         }

    }

    public void stop_movement()
    {

        is_normal_moving = false;
        // Arms the resume so that Update calls start_movement once the golden bullet effect is
        // over.
        golden_bullet_start=true;
    }
    public void start_movement()
    {
        // Resumes walking toward the stored target_transform; mover_speed is left unchanged.
        is_normal_moving = true;
    }
    public void release_position()
     {

     }

     public void my_spawn_id(int id)
     {
     // Selects the waypoint row in the env object's array and is passed on to
     // enemy_attacking_static at handoff.
     my_spawn_id_is=id;
     }

    
}
