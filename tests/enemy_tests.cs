/*
 * Plays scene "1" through the game helper and checks enemy behaviour: the golden shot's slow
 * motion and freeze, a sentry's patrol route and hand-over to attacking, the burst pattern of a
 * soldier's shots, and how a barrel blast treats soldiers at different distances. Each test starts
 * its scene fresh with game.start, drives it with typed command lines, and reads results from
 * scene objects, static game state and the lines collected in Host.lines. Indexes such as [1]
 * depend on the order in which FindGameObjectsWithTag returns the soldiers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class enemy_tests
{
    /// <summary>
    /// Reads the live position on each call, so it reflects any movement since the last wait.
    /// </summary>
    static Vector3 position(string name) { return game.find(name).transform.position; }

    // Soldiers stop within 0.2 of a point.
    static void arrived(Vector3 point, string name) { Assert.InRange(Vector3.Distance(point, position(name)), 0, 0.2f); }

    [Fact]
    public void the_golden_shot_freezes_enemies_and_ends_back_at_the_main_camera()
    {
        game.start("1");
        game.type("wait 0.2");
        // The shot below is expected to kill the first soldier of this list, so index 1 picks one
        // that survives and can be watched.
        GameObject runner = GameObject.FindGameObjectsWithTag("enemy_soldier")[1];
        game.type("aim soldier(Clone)", "click 50 50");
        // The golden shot halves the time scale while its effect runs.
        Assert.Equal(0.5f, Time.timeScale);
        // A move request during the effect must not move the soldier, so the position is captured
        // here and compared after 0.3 seconds of game time.
        runner.SendMessage("request_for_next_attacking_pos");
        Vector3 at = runner.transform.position;
        game.type("wait 0.3");
        Assert.Equal(at, runner.transform.position);
        // Two seconds later the effect has ended: the flag is cleared, the time scale is back to
        // 1, the kill camera is gone, and the earlier move request has now been carried out.
        game.type("wait 2");
        Assert.False(golden_effect_controller.is_golden_bullet);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(game.find("kill_camera"));
        Assert.NotEqual(at, runner.transform.position);
        Assert.True(game.said("sound: golden_shot (interactive_sound)"));
    }

    [Fact]
    public void a_sentry_patrols_its_route_in_order_and_hands_over_to_attacking_with_its_spawn_id()
    {
        // Level 2 places a sentry whose patrol route is the first entry of the env object's route
        // array.
        game.start("1", level: 2);
        Transform[] route = GameObject.FindGameObjectWithTag("env").GetComponent<array_class_of_trans>().class_of_trans_array[0].trasn;
        game.type("sentry request_for_next_pos", "wait 2");
        arrived(route[0].position, "sentry");
        // After point 0, each idle-then-walk round moves the sentry on by one point: 1, 2 and back
        // to 0, so the route wraps around.
        foreach (int next in new[] { 1, 2, 0 })
        {
            game.type("play sentry idle_state", "play sentry walk", "wait 1");
            arrived(route[next].position, "sentry");
        }
        // start_action swaps the static movement component for the static attacking one, and its
        // first attacking point is expected to be attacking_point_0_0.
        game.type("sentry start_action");
        Assert.True(game.find("sentry").GetComponent<enemy_attacking_static>().enabled);
        Assert.False(game.find("sentry").GetComponent<enemy_movement_static>().enabled);
        game.type("sentry request_for_next_attacking_pos", "wait 2");
        arrived(position("attacking_point_0_0"), "sentry");
    }

    [Fact]
    public void a_burst_aims_every_fifth_shot_at_the_player_then_crouches_and_attacks_again()
    {
        game.start("1");
        game.type("wait 0.2");
        int shots = 0;
        // Fires up to 20 shots, counting fire sounds before and after each play of shooting_state;
        // a play that adds no fire sound means the burst has ended and leaves the loop.
        while (shots < 20)
        {
            int fired = Host.lines.Count(l => l == "sound: fire (interactive_sound)");
            game.type("play soldier(Clone) shooting_state");
            if (Host.lines.Count(l => l == "sound: fire (interactive_sound)") == fired) break;
            shots++;
            // The newest enemy bullet is taken as the one just fired; shots 5, 10 and 15 must aim
            // exactly at the player, and the rest must aim elsewhere.
            Vector3 target = GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "enemy_bullet(Clone)").GetComponent<enemy_bullet_mover>().target;
            if (shots % 5 == 0) Assert.Equal(position("Player"), target);
            else Assert.NotEqual(position("Player"), target);
            game.type("play soldier(Clone) reload");
        }
        // Under the seed set by game.start the burst is expected to stop by itself at between 6
        // and 15 shots, well before the loop's limit of 20.
        Assert.InRange(shots, 6, 15);
        Assert.True(game.find("gun").GetComponent<Gun>().is_attacking);
        int before = Host.lines.Count(l => l == "sound: fire (interactive_sound)");
        // Crouching and reloading starts a new burst, so the next shooting_state must fire exactly
        // one shot.
        game.type("play soldier(Clone) crouch_state", "play soldier(Clone) reload", "play soldier(Clone) shooting_state");
        Assert.Equal(before + 1, Host.lines.Count(l => l == "sound: fire (interactive_sound)"));
        game.type("wait 1");
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "enemy_bullet(Clone)");
    }

    [Fact]
    public void a_barrel_kills_near_soldiers_hurts_farther_ones_and_alerts_all()
    {
        game.start("1");
        game.type("wait 0.2");
        GameObject[] wave = GameObject.FindGameObjectsWithTag("enemy_soldier");
        Assert.Equal(3, wave.Length);
        game.type("barrel explode_barrel", "wait 0.1");
        Assert.Equal(50, wave[0].GetComponent<enemy_damage_manager>().total_health);
        // A destroyed Unity object compares equal to null through ==, which is why this check uses
        // == rather than Assert.Null.
        Assert.True(wave[1] == null);
        Assert.Equal(100, wave[2].GetComponent<enemy_damage_manager>().total_health);
        Assert.Null(game.find("barrel"));
        Assert.True(game.said("sound: barrel_blast (interactive_sound)"));
        Assert.True(game.said("sound: action_music (ingame_music)"));

        // In level 2 the blast reaches the sentry only as an alert: the sentry switches to
        // attacking with its 100 health unchanged.
        game.start("1", level: 2);
        game.type("barrel explode_barrel", "wait 0.1");
        Assert.True(game.find("sentry").GetComponent<enemy_attacking_static>().enabled);
        Assert.Equal(100, game.find("sentry").GetComponent<enemy_damage_manager>().total_health);
    }
}
