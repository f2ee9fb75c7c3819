/*
 * Spawns waves of enemy soldiers for the current level and adds the level's quota of helicopters
 * and humvees alongside the waves. Awake works out the rocket total from the per-level heli and
 * humvee counts and reports it to InGameGUI. Start caches the env object's spawn points and the
 * level's wave limits. Update waits until no tagged soldiers remain, spawns a randomly sized wave
 * one soldier per frame, and after each wave adds at most one heli and one humvee. When the last
 * wave ends, the remaining vehicles are spawned together and GameManager.waves_completed is set.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share it; it ends up as the level's vehicle count plus the saved
    /// missiles.
    /// </summary>
    public static int max_rockets;
    public int[] number_of_waves;
    public GameObject enemy_soldier_prefab, humvee_prefab;
    /// <summary>
    /// Never assigned, so it stays 0 and a new wave starts only when no object tagged enemy_soldier
    /// is left.
    /// </summary>
    private int min_enemies;
    private array_start_pos start_positions_script;
    private int counter = 0;
    private bool can_gen_enemies = false;
    private int number_to_generate;
    private int start_rand;
    private int max_start_pos;

    [HideInInspector]
    public bool waves_completed;

    private int current_wave;
    private int max_waves;
    private int level_no;

    public int[] number_of_humvees,number_of_helis;

    private class_of_trans start_pos_script,heli_start_pos;
    private int max_humvee_start_pos,max_heli_start_pos;

    private int humvee_rand_pos, humvee_generated;
    private int ran_heli_start_pos, heli_generated;

    public GameObject heli_prefab;

    public int[] max_number_of_waves;
    private int max_of_wave;

    private InGameGUI gui_script;
    // Use this for initialization
    void Awake()
    {
        level_no = GameManager.level_no;
        // Level 0 is treated as level 1, so index 0 of the per-level arrays is never read.
        if(level_no==0)
            level_no=1;

        if(level_no < number_of_helis.Length && level_no < number_of_humvees.Length)
        {
            // Example: 2 helis and 3 humvees give 5 rockets for the level.
            max_rockets = number_of_helis[level_no] + number_of_humvees[level_no];
        }
        else
        {
            max_rockets =3;
            Debug.Log("problem is with the level number and array in enemy_spawner");
        }

        if(!PlayerPrefs.HasKey("saved_missiles"))
            PlayerPrefs.SetInt("saved_missiles",0);


        if (GameObject.FindGameObjectWithTag("ingamegui") != null)
        {
            gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
            // The GUI gets only the level's own count, before saved missiles are added.
            gui_script.total_level_rockets = max_rockets;
        }
        else
        {
            Debug.Log("enemy spawner::: issue in finding ingamegui script");

        }
        int current_missiles = PlayerPrefs.GetInt("saved_missiles", 0);
        // Continuing the example, 4 saved missiles make max_rockets 9 while the GUI total stays 5.
        max_rockets = current_missiles + max_rockets;
    }

    void Start()
    {
        waves_completed = false;
        can_gen_enemies = false;
        start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
        max_start_pos = start_positions_script.array_enemy_pos.Length;
        start_pos_script = start_positions_script.humvee_start_pos;
        heli_start_pos = start_positions_script.heli_start_pos;
        max_humvee_start_pos = start_pos_script.trasn.Length;
        max_heli_start_pos = heli_start_pos.trasn.Length;
        // Indexed without a bounds check, so number_of_waves needs an entry for level_no.
        max_waves = number_of_waves[level_no];
        current_wave = 0;

        if(level_no< max_number_of_waves.Length && level_no > 0)
        {
            max_of_wave = max_number_of_waves[level_no];
        }
        else
        {
            // Int Range excludes the upper bound, giving 10 to 14.
            max_of_wave = Random.Range(10, 15);
            Debug.Log("maximum number of waves is not defined in aray");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Once every wave has been spawned, the flag is set and Update returns early on every
        // later frame.
        if (current_wave >= max_waves)
        {
			if(!waves_completed)
			{
				GameManager.waves_completed=true;
			}
			waves_completed= true;
			return ;
		}

        if(!can_gen_enemies)
        {

            // counter is never reset, so after the first five waiting frames the soldier count is
            // checked on every frame.
            counter++;
            if(counter>=5)
            {
                GameObject[] enemy_soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
                if(enemy_soldiers.Length<=min_enemies)
                {
                    // Range(1, max_of_wave) yields 1 to max_of_wave-1 before clamping; for example
                    // max_of_wave 12 gives 1 to 11, clamped to 2 to 10.
                    number_to_generate=Random.Range(1, max_of_wave);
                    number_to_generate = Mathf.Clamp(number_to_generate, 2, 10);
                    start_rand=Random.Range(0,max_start_pos);
                    // Each wave starts spawning from start position 0.
                    start_rand = 0;
                    can_gen_enemies=true;
                    if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
                    {
                        GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_wave_sound");
                    }
                }
            }
        }
        else
        {  if(number_to_generate>0)
           {
                // One soldier per frame until the wave's count is used up.
                GameObject enemy_soldier_is = Instantiate(enemy_soldier_prefab, start_positions_script.array_enemy_pos[start_rand].position, Quaternion.identity);
				enemy_soldier_is.SendMessage("start_action",SendMessageOptions.DontRequireReceiver);
                // The start position index is sent as the spawn id after start_action. With 3
                // start positions, five soldiers use positions 0, 1, 2, 0, 1.
                enemy_soldier_is.SendMessage("my_spawn_id",start_rand);
                start_rand++;
                number_to_generate--;

                if(start_rand >= max_start_pos)
                {
                    start_rand = 0;
                }
            }
           else
           {
           can_gen_enemies = false;
           current_wave++;
		   
		   // Each finished wave adds one heli and one humvee until each level quota is reached.
		   if(heli_generated < number_of_helis[level_no])
		   {
		   make_heli();
		   heli_generated++;
		   }
		   
		   if(humvee_generated < number_of_humvees[level_no])
		   {
		   make_humvee();
		   humvee_generated++;
		   }
          
          
          // On the last wave, any vehicles not yet spawned are created at once, so the full quota
          // appears.
          if(current_wave >= max_waves)
          {
			GameManager.waves_completed=true;
			while(humvee_generated < number_of_humvees[level_no])
		 {
		 make_humvee();
		 humvee_generated++;
		 }
		 while(heli_generated < number_of_helis[level_no])
		 {
		 make_heli();
		 heli_generated++;
		 }
		 
			
		    }
        }
        }
    }

    public void make_humvee()
    {
        if(humvee_prefab!=null)
        {
            // Humvees cycle through the humvee start points, wrapping to 0 after the last one. If
            // humvee_prefab is null nothing spawns, but Update still counts the humvee as
            // generated.
            GameObject humvee_is = Instantiate(humvee_prefab,start_pos_script.trasn[humvee_rand_pos].position, Quaternion.identity);
            humvee_is.SendMessage("set_spawn_id", humvee_rand_pos);
            humvee_rand_pos++;
            if (humvee_rand_pos >= max_humvee_start_pos)
            {
                humvee_rand_pos = 0;
            }

        }
    }

    public void make_heli()
    {
        if (heli_prefab != null)
        {
            // Same rotation as make_humvee, over the heli start points.
            GameObject heli_is = Instantiate(heli_prefab, heli_start_pos.trasn[ran_heli_start_pos].position, Quaternion.identity);
            heli_is.SendMessage("my_spawn_id", ran_heli_start_pos);
            ran_heli_start_pos++;
            if (ran_heli_start_pos >= max_heli_start_pos)
            {
                ran_heli_start_pos = 0;
            }

        }
    }

    public void invoke_humvees()
    {
        // Picks a random first start point, then schedules one humvee every 10 seconds (at 10, 20,
        // 30 s and so on).
        humvee_rand_pos = Random.Range(0, max_humvee_start_pos);

        if(number_of_humvees[level_no]>0)
        {
            for (int ch = 1; ch <= number_of_humvees[level_no]; ch++)
                Invoke("make_humvee", ch * 10);
        }
    }

    public void invoke_heli()
    {
        // Schedules one heli every 12 seconds, one for each unit of the level's heli count.
        for (int ch = 1; ch <= number_of_helis[level_no]; ch++)
            Invoke("make_heli", ch * 12);
    }
}
