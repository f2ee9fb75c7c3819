/*
 * Seeds default saved settings on Awake, then on Start either shows a consent dialog or goes
 * straight to loading the main menu. The saved consent flag stays 1 until yes_consent sets it to
 * 2, so the dialog appears only while consent is pending.
 */
using UnityEngine;

public class preloadingscene : MonoBehaviour {


	[Header("IGNORE COUNTRY")]
	public bool can_ignore_country;
	[Space(10)]
	public 	GameObject loading_panel, dialog;

    private void Awake()
    {
        // Runs before Start, so the consent key exists when Start reads it; on a first launch it
        // is set to 1, which shows the dialog.
        set_player_prefs();
        main_menu_1.ignore_country = can_ignore_country;
    }

    // Use this for initialization
    void Start () {

        if (PlayerPrefs.GetInt("consent_taken_or_not") == 1)
        {
            dialog.SetActive(true);
        }
        else
        {
            dialog.SetActive(false);
            start_loading();
        }
	}

    /// <summary>
    /// The int parameter is not read; once the flag is 2, later launches skip the dialog.
    /// </summary>
    public void yes_consent( int temp)
    {
        PlayerPrefs.SetInt("consent_taken_or_not", 2);
        dialog.SetActive(false);
        start_loading();
    }

    public void start_loading()
    {
        loading_panel.SetActive(true);
        // Calls start_loading with the scene name on the panel's components.
        loading_panel.SendMessage("start_loading", "main_menu");
    }

    public void set_player_prefs()
    {

        // Each key is written only when absent, so values saved earlier are never reset.
        if (!PlayerPrefs.HasKey("consent_taken_or_not"))
        {
            PlayerPrefs.SetInt("consent_taken_or_not", 1);
        }

        if (!PlayerPrefs.HasKey("which_country"))
        {
            PlayerPrefs.SetString("which_country", string.Empty);
        }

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
            PlayerPrefs.SetInt("armour_equipped", 0   );
        }

        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0 );
        }

        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut", 0 );
        }
        if (!PlayerPrefs.HasKey("sound_value"))
        {
            PlayerPrefs.SetFloat("sound_value", 0.5f );
        }

        if (!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 0.5f);
        }
    }
 
}
