/*
 * Drives an enemy that shoots from where it stands and runs to a new spot when told to. OnEnable
 * picks who to aim at and starts an attack. After that, Update runs a small state machine keyed on
 * the Animator's layer-0 state names. It waits for each state to be entered (firing one bullet on
 * each entry into the shooting state) and then for it to be left, which picks the next step. While
 * running it moves toward target_transform, and on arrival it attacks again. Everything pauses
 * while golden_effect_controller.is_golden_bullet is set.
 */
using UnityEngine;

public class enemy_attacking_static : MonoBehaviour
{
    public Animator anim_controller;
    public GameObject bullet_prefab;
    public Transform bullet_fire_pos;
    public bool look_at_player = true;
    private Transform cam_transform;
    /// <summary>
    /// Counts every bullet fired across attacks, so each fifth one is aimed straight at the player.
    /// </summary>
    private int bullet_count;

    private position_distributor pos_distributor;
    private Transform target_transform;
    private bool waiting_end_state;
    private bool wait_for_anim_start;
    public float speed = 5.0f;
    /// <summary>
    /// Frame counter that limits the arrival check to every fifth frame while running.
    /// </summary>
    private int counter;
    private dest_positions attacking_pos_class;
    private int mover_pos_number = -1;
    private bool is_running;
    private int shoot_counter;
    private Transform player_transform;
    /// <summary>
    /// Animator state names the flow checks: index 0 shoots, 1 crouches and 2 is the hit reaction.
    /// </summary>
    private string[] states = new string[3]
    {
        "shooting_state",
        "crouch_state",
        "hit_state"

    };
    private string current_state_name = string.Empty;
    /// <summary>
    /// Stays -1 until my_spawn_id is called; request_for_next_attacking_pos needs it set first.
    /// </summary>
    private int my_spawn_id_is = -1;
    private bool golden_bullet_start;
    private int max_shooting_allowed = 5;
    void Awake()
    {
        attacking_pos_class = GameObject.FindGameObjectWithTag("env").GetComponent<dest_positions>();
    }

    void OnEnable()
    {
        // When not looking at the player, the Target_object transform serves both as the aim point
        // and as the bullet target.
        if (look_at_player)
        {
            player_transform = GameObject.FindGameObjectWithTag("Player").transform;
            cam_transform = Camera.main.transform;

            start_attack();
        }
        else
        {
            player_transform = GameObject.FindGameObjectWithTag("Target_object").transform;
            cam_transform = player_transform;
            start_attack();
        }
    }

    void Update()
    {

        // Skipping the whole frame freezes movement, firing and the state checks together.
        if (golden_effect_controller.is_golden_bullet)
        {
            return;
        }

        if (golden_bullet_start)
        {
            golden_bullet_start = false;
            start_movement();
        }

        if (is_running)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target_transform.position, step);
            transform.LookAt(target_transform);
            counter++;
            // Checked every fifth frame; within 0.2 units the enemy counts as arrived and goes
            // back to attacking.
            if (counter >= 5)
            {
                counter = 0;
                float distance = Vector3.Distance(transform.position, target_transform.position);
                if (distance <= 0.2f)
                {
                    is_running = false;
                    start_attack();
                }
            }
        }
        if (waiting_end_state)
        {
            // The current state must first be entered; otherwise check_end_state would see "not in
            // state" right after a SetBool and end it at once.
            if (wait_for_anim_start)
            {
                if (anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name))
                {
                    wait_for_anim_start = false;
                    // Reached once per entry into the state, so each loop of the shooting
                    // animation fires exactly one bullet.
                    if (anim_controller.GetCurrentAnimatorStateInfo(0).IsName(states[0]))
                    {
                        transform.LookAt(player_transform.position);
                        if (!golden_effect_controller.is_golden_bullet)
                        {
                            GameObject obj =  Instantiate(bullet_prefab, bullet_fire_pos.position, Quaternion.identity);
                            enemy_bullet_mover bullet = obj.GetComponent<enemy_bullet_mover>();

                            // Integer Random.Range excludes its maximum, so the x offset is -2,
                            // -1, 0 or 1; y is offset by a float from -1.5 to 0.5, while z stays
                            // on the camera.
                            bullet.target = new Vector3(cam_transform.position.x + Random.Range(-2, 2),
                                                        cam_transform.position.y + Random.Range(-1.5f, 0.5f),
                                                        cam_transform.position.z);

                            if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
                            {
                                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_fire_sound");
                            }

                            bullet_count ++;

                            // The count was raised just before this check, so bullets 5, 10, 15
                            // and so on overwrite the spread target with the exact player
                            // position.
                            if (bullet_count % 5 == 0)
                            {
                                bullet.target = player_transform.position; 
                            }
                        }
                    }
                }
            }
            else
            {
                check_end_state();
            }
        }
    }

    /// <summary>
    /// Resets the enemy into a fresh shooting cycle facing the player, with a new random burst
    /// length.
    /// </summary>
    public void start_attack()
    {
        GameObject.FindGameObjectWithTag("gun").GetComponent<Gun>().is_attacking = true;
        is_running = false;
        // Integer overload, so the value is between 5 and 14.
        max_shooting_allowed = Random.Range(5,15);
        anim_controller.SetBool("hide", true);
        anim_controller.SetBool("attack", true);
        anim_controller.SetBool("shoot", true);
        waiting_end_state = true;
        wait_for_anim_start = true;
        current_state_name = states[0];
        transform.LookAt(player_transform.position);
    }
    

    /// <summary>
    /// Called each frame once the state has been entered; it acts only when the Animator has left
    /// current_state_name.
    /// </summary>
    public void check_end_state()
    {
        if (!anim_controller.GetCurrentAnimatorStateInfo(0).IsName(current_state_name))
        {
            waiting_end_state = false;
            if (current_state_name == states[0])
            {
                shoot_counter++;
                // The counter rises after each shot, so with a limit of 5 the burst ends when it
                // reaches 6, giving six shots in all.
                if (shoot_counter <= max_shooting_allowed)
                {
                    waiting_end_state = true;
                    wait_for_anim_start = true;
                    current_state_name = states[0];
                }
                else
                {
                    shoot_counter = 0;
                    anim_controller.SetBool("shoot", false);
                    anim_controller.SetBool("attack", false);
                    waiting_end_state = true;
                    wait_for_anim_start = true;
                    current_state_name = states[1];
                }
            }
            else if (current_state_name == states[1])
            {
                // Leaving the crouch starts a new burst, so the enemy keeps shooting and crouching
                // until moved or hit.
                start_attack();
            }
            else if (current_state_name == states[2])
            {
                // After the hit reaction ends the enemy goes back to running toward its current
                // target.
                is_running = true;
                anim_controller.SetBool("being_hit", false);
            }
        }
    }

   

    public void move_to_next_pos()
    {
       
        is_running = true;
        anim_controller.SetBool("running", true);
        anim_controller.SetFloat("rand_running", 0.0f);
         
    }
    public void request_for_next_attacking_pos()
    {
        Transform t = attacking_pos_class.array_class_of_trans[my_spawn_id_is].trasn[0];
        next_pos_is(t, 1);
        
    }
    public void next_pos_is(Transform target_transform_is, int next_pos_number)
    {
         target_transform = target_transform_is;
        
        move_to_next_pos();
    }
    /// <summary>
    /// A hit while running plays the full hit state before running resumes; a hit while standing
    /// only pulses being_hit for 0.2 seconds.
    /// </summary>
    public void play_hit_2()
    {
        if (is_running)
        {
            is_running = false;
            anim_controller.SetBool("being_hit", true);
            waiting_end_state = true;
            wait_for_anim_start = true;
            current_state_name = states[2];
        }
        else
        {
            anim_controller.SetBool("being_hit", true);
            Invoke("make_hit_false", 0.2f);
        }
    }
    public void make_hit_false()
    {
        anim_controller.SetBool("being_hit", false);
    }
    /// <summary>
    /// Linear search by clip name; returns null for a null animator, and logs an error and returns
    /// null when no clip matches.
    /// </summary>
    internal static AnimationClip GetAnimationClipFromAnimatorByName (Animator animator, string name) 
    {
        if (animator == null)
        {
            return null;
}
        for (int i = 0; i < animator.runtimeAnimatorController.animationClips.Length; i++) 
        {
            if (animator.runtimeAnimatorController.animationClips[i].name == name)
            {
                return animator.runtimeAnimatorController.animationClips[i];
            }
        }
        Debug.LogError("Animation clip: " + name + " not found");
        return null;
    }

    public void stop_movement()
    {
        is_running = false;
    }

    public void start_movement()
    {
    }

    public void release_position()
    {

    }

    public void my_spawn_id(int id)
    {
        my_spawn_id_is = id;
    }
}
