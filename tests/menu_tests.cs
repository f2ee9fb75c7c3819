/*
 * Checks the preloading and main-menu scenes: the first-launch consent dialog, level choice by
 * mission and button, sound that depends on the stored sound value, outside links and rating per
 * platform, going back from the store, the ad stubs, and the zoom text. The tests read
 * PlayerPrefs, Host.scene_name and Host.lines. keep_prefs lets a second start reuse stored values,
 * and before_start changes a component before the first frame.
 */
using UnityEngine;
using Xunit;

public class menu_tests
{
    [Fact]
    public void first_launch_asks_consent_then_loads_the_menu_and_a_later_launch_skips_it()
    {
        game.start("preloading");
        // A first launch stores 1 for consent and keeps the 0.5 sound default; yes_consent then
        // stores 2 and loads main_menu.
        Assert.Equal(1, PlayerPrefs.GetInt("consent_taken_or_not"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound_value"));
        Assert.NotNull(game.find("dialog"));
        game.type("preloadingscene yes_consent");
        Assert.Equal(2, PlayerPrefs.GetInt("consent_taken_or_not"));
        Assert.Equal("main_menu", Host.scene_name);

        PlayerPrefs.SetInt("total_coins", 40);
        // This start keeps prefs, so consent is already 2: no dialog is shown, the menu loads
        // straight away, and the stored coins survive.
        game.start("preloading", keep_prefs: true);
        Assert.Equal(40, PlayerPrefs.GetInt("total_coins"));
        Assert.Null(game.find("dialog"));
        Assert.Equal("main_menu", Host.scene_name);
    }

    [Fact]
    public void levels_are_chosen_by_mission_and_button_and_continue_loads_the_level()
    {
        game.start("main_menu");
        game.type("main_menu_1 play_btn_presssed", "main_menu_1 mission_btn_pressed 1", "main_menu_1 level_btn_pressed 2", "main_menu_1 level_btn_pressed 3");
        // Of two level buttons pressed in a row, only the last counts: level_no becomes 23 and
        // only the marker for button 3 shows.
        Assert.Equal(23, GameManager.level_no);
        Assert.NotNull(game.find("level_marker_3"));
        Assert.Null(game.find("level_marker_2"));
        Assert.True(game.said("sound: play (MainCamera)"));
        game.type("main_menu_1 back_of_mission_pressed");
        Assert.Null(game.find("level_marker_3"));
        Assert.NotNull(game.find("main_menu_panel"));
        game.type("main_menu_1 play_btn_presssed", "main_menu_1 level_btn_pressed 1", "main_menu_1 continue_btn_pressed");
        // After going back, a new level button keeps the earlier mission: button 1 now gives 21,
        // and continue loads scene "1".
        Assert.Equal(21, GameManager.level_no);
        Assert.Equal("1", Host.scene_name);
    }

    [Fact]
    public void menu_sounds_play_only_while_the_sound_value_is_above_zero()
    {
        game.start("main_menu");
        // The sound value is changed after start, so setting_btn_pressed at 0 plays nothing, while
        // the back button, pressed after the value is raised to 0.5, plays the click.
        PlayerPrefs.SetFloat("sound_value", 0);
        game.type("main_menu_1 setting_btn_pressed");
        Assert.DoesNotContain(Host.lines, l => l.StartsWith("sound:"));
        PlayerPrefs.SetFloat("sound_value", 0.5f);
        game.type("main_menu_1 back_of_setting_pressed");
        Assert.True(game.said("sound: click (MainCamera)"));
    }

    [Fact]
    public void links_open_by_platform_and_rating_is_stored()
    {
        game.start("main_menu");
        game.type("main_menu_1 privacy_btn", "main_menu_1 more_game_pressed", "rate_us_panel rate_us_pressed");
        Assert.True(game.said("url: https://privacy.example/privacypolicy"));
        Assert.True(game.said("url: https://play.google.com/store/apps/developer?id=Example+Studio"));
        Assert.True(game.said("url: https://play.google.com/store/apps/details?id=com.example.game"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
        Assert.Null(game.find("rate_us_panel"));
        try
        {
            Application.platform = RuntimePlatform.IPhonePlayer;
            // The iOS app id is set before the first frame, and the store rating link is built
            // from it.
            game.start("main_menu", before_start: () => game.find("links").GetComponent<links>().ios_rate_app = "42");
            game.type("main_menu_1 rate_us_btn_pressed", "rate_us_panel close_main_menu_pressed");
            Assert.True(game.said("url: itms-apps://itunes.apple.com/app/id42"));
            // Closing from the rate panel quits the application, which Host records in its quit
            // flag.
            Assert.True(Host.quit);
        }
        finally { Application.platform = RuntimePlatform.Android; }
    }

    [Fact]
    public void the_store_returns_to_the_panel_it_was_opened_from()
    {
        game.start("main_menu");
        game.type("main_menu_1 setting_btn_pressed", "main_menu_1 medi_air_add_pressed");
        Assert.Null(game.find("setting_menu_panel"));
        game.type("store_panel back_btn_pressed");
        Assert.NotNull(game.find("setting_menu_panel"));
        Assert.Null(game.find("store_panel"));
    }

    [Fact]
    public void ads_stay_unpaid_and_banners_close_only_for_a_loaded_ad()
    {
        game.start("main_menu");
        game.type("main_menu_1 remove_ads", "main_menu_1 share_game");
        Assert.True(game.said("log: billing: remove ads not purchased"));
        Assert.True(game.said("log: share: https://play.google.com/store/apps/details?id=com.example.game"));
        // Billing and share only log lines here; the custom banner stays until the loaded flag is
        // set before start, and then it is gone by the first frame.
        Assert.NotNull(game.find("custom_banner"));
        Assert.NotNull(game.find("main_menu_panel"));
        game.start("main_menu", before_start: () => game.find("ads").GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner = true);
        Assert.Null(game.find("custom_banner"));
    }

    [Fact]
    public void zoom_text_shows_ten_times_the_zoom_and_more_games_open()
    {
        game.start("main_menu", before_start: () => game_data.Instance.zoom = 2);
        // The zoom text shows ten times the zoom value, so a zoom of 2 reads 20X.
        Assert.Equal("20X", game.find("zoom_text").GetComponent<UnityEngine.UI.Text>().text);
        game.type("test onlick_more_games", "test open_more_games1");
        // Both more-games handlers on the test object open the same developer page, so that page
        // is opened twice.
        Assert.Equal(2, Host.lines.FindAll(l => l == "url: https://play.google.com/store/apps/developer?id=Example+Studio").Count);
    }
}
