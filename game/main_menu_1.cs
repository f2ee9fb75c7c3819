/*
 * Runs the main menu scene. Start reads the unlocked-level count from PlayerPrefs, chooses which
 * panel opens first and sends close_btn_banner to any tagged banner objects once the custom banner
 * is loaded. After that, the public button handlers turn panels on and off. Picking a mission
 * stores its index in the static mission_no, and picking a level combines that index with the
 * level button's number into GameManager.level_no before the continue button starts loading. Many
 * handlers also send "Click" to the main camera, and purchases, sharing and the store are reached
 * through objects found at runtime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class main_menu_1 : MonoBehaviour {

    public static bool ignore_country = false;

    /// <summary>
    /// Static, so the chosen mission stays readable from other scripts and across scene loads.
    /// mission_btn_pressed sets it and level_btn_pressed multiplies it into the level number.
    /// </summary>
    public static int mission_no = 0;

    private bool isMusicMute;
    private bool isSoundMute;

    public GameObject level_selection_panel;
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject mission_selection_panel;
    public GameObject Weapon_Selection;
    public GameObject rate_us_panel;
    public GameObject adv_panel;
    public GameObject share_panel;
    public GameObject not_enough_panel;
    public GameObject store_panel;
    public GameObject close_btn;
    public GameObject continue_btn;
    public GameObject loading_panel;

    public GameObject[] settings_music_btn;
    public GameObject[] settings_sound_btn;
    /// <summary>
    /// Indexed by level button number starting at 1, so the loops below never toggle element 0.
    /// </summary>
    public GameObject[] levels_text;

    private int levels_unlocked = 1;
    private int level_no;
    private Color default_color;

    private GameObject ads_obj;

    private bool first_time;

    public GameObject env_obj;

    void Awake()
    {
    }


    void Start()
    {

		
		main_menu_panel.SetActive (true);
		continue_btn.SetActive (false);

        // Seeds the key on first run so the read below returns 1 rather than the PlayerPrefs
        // default of 0.
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

        // A static flag on GameManager1 asks for weapon selection to open directly. It is cleared
        // here so the next menu load takes the other branch.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            close_btn.SetActive(false);
            Weapon_Selection.SetActive(true);
        }
        else if (!first_time)
        {
            adv_panel.SetActive (true);

        }

        // ads_obj stays null when no object carries the tag, and every later use checks for that.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (env_obj != null)
        {
            env_obj.SetActive(true);
        }
        else
        {
            Debug.Log("main_menu env_obj is missing");
        }

        // Keeps the screen awake, fixes landscape orientation and resets Time.timeScale to 1, so
        // time-scaled updates run at normal speed whatever an earlier scene set.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Time.timeScale = 1f;
        // Expects ads_obj to carry a Fb_custom_banner component. When its banner is loaded, each
        // tagged banner object that exists is told to close.
        if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner == true)
        {
            if (GameObject.FindGameObjectWithTag("custom_banner") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");
            }
            if (GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
            {
                GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
            }
        }



    }




    #region all button functions

    /// <summary>
    /// Shows mission and level selection together and hides the close button. The camera gets
    /// play_btn_pressed here rather than Click.
    /// </summary>
    public void play_btn_presssed()
	{
		main_menu_panel.SetActive (false);
		adv_panel.SetActive (false);
		mission_selection_panel.SetActive (true);
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("play_btn_pressed");
		close_btn.SetActive (false);
    }

	public void weapon_panel_open()
	{
		main_menu_panel.SetActive (false);
		Weapon_Selection.SetActive (true);
		Camera.main.SendMessage ("Weapon_btn_pressed");
    }

	public void setting_btn_pressed()
	{
		main_menu_panel.SetActive (false);
		close_btn.SetActive (false);
		adv_panel.SetActive (true);
		setting_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	public void exit(){
		share_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}

	public void rate_us_btn_pressed(){
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage ("Click");
    }

	public void more_game_pressed(){
		Application.OpenURL (links.more_games_link);
		Camera.main.SendMessage ("Click");
    }

    /// <summary>
    /// Only records the mission and shows level selection, leaving the mission panel as it is.
    /// </summary>
    public void mission_btn_pressed (int mission_no_pressed)
	{
		
		mission_no = mission_no_pressed;

        level_selection_panel.SetActive(true);
		Camera.main.SendMessage ("Click");
       

    }

	/// <summary>
	/// Hides every level text from index 1 up and restores the main menu, close button and ad
	/// panel.
	/// </summary>
	public void back_of_mission_pressed()
	{
		for(int i=1; i<=levels_text.Length-1; i++)
		{
			levels_text [i].SetActive (false);
		}
		close_btn.SetActive (true);

		continue_btn.SetActive (false);
		main_menu_panel.SetActive (true);
		adv_panel.SetActive (true);
		mission_selection_panel.SetActive (false);
		Camera.main.SendMessage ("Click");
    }

	public void level_btn_pressed (int level_no_pressed)
	{
		
		// Highlights only the pressed level's text. A level_no_pressed outside 1 to Length-1
		// leaves every entry hidden.
		for (int i = 1; i <= levels_text.Length - 1; i++) {
			if (i == level_no_pressed)
			{
				levels_text [i].SetActive (true);
			} else {
				levels_text [i].SetActive (false);
			}

		}

        level_no = level_no_pressed;

        // Each mission spans 20 levels. For example, mission 2 with level button 3 gives 3 + 2 *
        // 20 = 43, which goes to the static GameManager.level_no.
        level_no = level_no + (mission_no * 20);

        GameManager.level_no = level_no;

		continue_btn.SetActive (true);
		Camera.main.SendMessage ("Click");
    }

    /// <summary>
    /// Clears the level highlight and selection UI, then shows loading_panel and asks it to
    /// start_loading with the string "1".
    /// </summary>
    public void continue_btn_pressed ()
	{
		for (int i = 1; i <= levels_text.Length - 1; i++) {
			levels_text [i].SetActive (false);
		}
		continue_btn.SetActive (false);
		mission_selection_panel.SetActive (false);
		loading_panel.SetActive(true);
		loading_panel.SendMessage("start_loading", "1");
		Camera.main.SendMessage ("Click");
    }

    public void back_of_level_selection_pressed ()
	{
		mission_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
    }

	public void back_of_setting_pressed()
	{
		setting_menu_panel.SetActive (false);
	    main_menu_panel.SetActive (true);
		close_btn.SetActive (true);
		Camera.main.SendMessage ("Click");
    }

	public void coins_add_pressed()
	{
		adv_panel.SetActive (false);
		not_enough_panel.SetActive(true);
    }

    public void show_ads()
    {
    }

    public void show_ads_dev()
    {
    }

    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);

       
    }

    /// <summary>
    /// Uses the first active Share component found in the scene.
    /// </summary>
    public void share_game()
    {
        FindObjectOfType<Share>().share_game();
    }

    /// <summary>
    /// Application.Quit has no effect inside the Unity editor.
    /// </summary>
    public void close_main_menu_pressed()
    {
		Application.Quit();
    }

    public void privacy_btn()
    {
		Application.OpenURL(links.privacy_link);
    }

    public void fb_btn()
    {
		
    }

    /// <summary>
    /// Looks up ads_obj again if Start found none, so a tagged ads object that appears later can
    /// still receive buy_remove_ads. With none present, the press does nothing.
    /// </summary>
    public void remove_ads()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (ads_obj!= null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }

    /// <summary>
    /// Shows the store, then reports each visible panel in this fixed order with prev_panel_rec. If
    /// several are active, several messages arrive, the last one for the last panel tested. An
    /// object tagged store must exist at this point.
    /// </summary>
    public void medi_air_add_pressed()
    {
        adv_panel.SetActive(false);
        store_panel.SetActive(true);

        

        if (main_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
        }
        if (setting_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
        }
        if (Weapon_Selection.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
        }
        if (mission_selection_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
        }
        if (level_selection_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
        }
    }

    #endregion

    /// <summary>
    /// Writes starting values for coins, consumable counts, armour, flags and audio volumes. It
    /// only writes keys not yet stored, so saved values are kept.
    /// </summary>
    private void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 5);
        }
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 2);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 2);
        }
        if (!PlayerPrefs.HasKey("armour_selected"))
        {
            PlayerPrefs.SetInt("armour_selected", -1);
        }
        if (!PlayerPrefs.HasKey("armour_equipped"))
        {
            PlayerPrefs.SetInt("armour_equipped", 0);
        }
        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut", 0);
        }
        if (!PlayerPrefs.HasKey("sound_value"))
        {
            PlayerPrefs.SetFloat("sound_value", 0.5f);
        }
        if (!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 0.5f);
        }
    }


}
