using UnityEngine;
using Xunit;

public class menu_tests
{
    [Fact]
    public void first_launch_asks_consent_then_loads_the_menu_and_a_later_launch_skips_it()
    {
        game.start("preloading");
        Assert.Equal(1, PlayerPrefs.GetInt("consent_taken_or_not"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound_value"));
        Assert.NotNull(game.find("dialog"));
        game.type("preloadingscene yes_consent");
        Assert.Equal(2, PlayerPrefs.GetInt("consent_taken_or_not"));
        Assert.Equal("main_menu", Host.scene_name);

        PlayerPrefs.SetInt("total_coins", 40);
        game.start("preloading", keep_prefs: true);
        Assert.Equal(40, PlayerPrefs.GetInt("total_coins"));
        Assert.Null(game.find("dialog"));
        Assert.Equal("main_menu", Host.scene_name);
    }
}
