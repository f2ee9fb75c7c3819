/*
 * Checks the wave and win/lose flow of scene "1": winning needs every wave killed, a loss shows
 * its panel only after a delay, spawned soldiers stand at the spawn points, and the enemy tag of
 * the bullet manager decides which bullet a shot sends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class level_tests
{
    [Fact]
    public void the_level_is_won_only_after_all_waves_and_lost_on_a_loss()
    {
        game.start("1");
        game.type("wait 0.2");
        game.kill_wave();
        game.type("wait 0.5");
        // Killing the first wave brings a second one and no win panel; only killing that second
        // wave shows won_panel.
        Assert.Null(game.find("won_panel"));
        Assert.NotNull(game.find("soldier(Clone)"));
        game.kill_wave();
        game.type("wait 0.5");
        Assert.NotNull(game.find("won_panel"));
        Assert.Null(game.find("lost_panel"));

        game.start("1");
        // The lost panel is expected to appear between 0.3 and 0.5 seconds after game_lost_called,
        // not at once.
        game.type("ingamegui game_lost_called", "wait 0.3");
        Assert.Null(game.find("lost_panel"));
        game.type("wait 0.2");
        Assert.NotNull(game.find("lost_panel"));
        Assert.Null(game.find("won_panel"));
    }

    [Fact]
    public void a_wave_spawns_at_the_spawn_points_in_turn()
    {
        game.start("1");
        game.type("wait 0.2");
        GameObject[] wave = GameObject.FindGameObjectsWithTag("enemy_soldier");
        Assert.InRange(wave.Length, 2, 10);
        Vector3[] points = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().array_enemy_pos.Select(t => t.position).ToArray();
        // Soldier i must stand at spawn point i modulo the point count; with 3 points, soldier 4
        // stands at point 1, so spawning cycles through the points in order.
        for (int i = 0; i < wave.Length; i++) Assert.Equal(points[i % points.Length], wave[i].transform.position);
        Assert.True(game.said("sound: wave (interactive_sound)"));
    }

    [Fact]
    public void fire_kills_the_soldier_under_the_crosshair()
    {
        game.start("1");
        game.type("wait 0.2");
        GameObject[] wave = GameObject.FindGameObjectsWithTag("enemy_soldier");
        game.type("aim soldier(Clone)", "click 50 50");
        Assert.True(golden_effect_controller.is_golden_bullet);
        game.type("wait 2");
        Assert.True(wave[0] == null);
        Assert.False(wave[1] == null);
        Assert.Equal(wave.Length - 1, GameObject.FindGameObjectsWithTag("enemy_soldier").Length);
    }

    [Fact]
    public void with_no_enemy_of_the_bullet_tag_fire_sends_a_simple_bullet_that_hurts_only_enemy_tagged_objects()
    {
        game.start("1");
        // With sniper_target as the enemy tag, fire sends a simple bullet instead of the golden
        // one, and that bullet leaves the enemy_soldier-tagged soldier at full health.
        game.type("wait 0.2", "bullet_manager set_enemy_tag sniper_target");
        GameObject first = GameObject.FindGameObjectsWithTag("enemy_soldier")[0];
        game.type("aim soldier(Clone)", "click 50 50");
        Assert.False(golden_effect_controller.is_golden_bullet);
        game.type("wait 0.5");
        Assert.Equal(100, first.GetComponent<enemy_damage_manager>().total_health);
        // Retagging the soldier as enemy makes the same simple bullet lethal.
        first.tag = "enemy";
        game.type("aim soldier(Clone)", "click 50 50", "wait 0.5");
        Assert.True(first == null);
    }
}
