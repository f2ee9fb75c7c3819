/*
 * Checks target missions in scene "1" at levels 21, 22 and 23: killing the target, the escape
 * mission, the hostage deadline, a car reaching its last waypoint, a pedestrian found dead, and
 * vehicle spawns. The last test covers tint fades, music changes and the rotate component. The
 * level argument of game.start picks the mission, before_start changes components before the first
 * frame, and wait lines advance game time, which the deadlines depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class target_tests
{
    /// <summary>
    /// Calls GetComponent on the result of game.find, so a name with no object throws a
    /// NullReferenceException and fails the test.
    /// </summary>
    static T get<T>(string name) { return game.find(name).GetComponent<T>(); }

    [Fact]
    public void a_target_kill_is_counted_and_stops_the_car()
    {
        game.start("1", level: 21);
        // A killed target is retagged dead_soldier and counted in the kill text; it stops the car
        // at speed 0, breaks its glass and alerts the hostage, and the level is not lost.
        game.type("aim target", "click 50 50", "wait 2");
        Assert.Equal("1", get<UnityEngine.UI.Text>("soldier_killed_text").text);
        Assert.Equal("dead_soldier", game.find("target").tag);
        Assert.Equal(0, get<carmover>("car").speed);
        Assert.Equal("broken_glass", get<Renderer>("glass").material.name);
        Assert.True(get<hostage_controller>("hostage").is_alert);
        Assert.Null(game.find("lost_panel"));
    }

    [Fact]
    public void in_an_escape_mission_a_hit_loses_until_the_gentle_man_has_arrived()
    {
        game.start("1", level: 23);
        // A hit before the gentle man arrives loses the level and leaves the target tagged
        // enemy_soldier; once he has arrived after 20 seconds, the same shot counts as a kill.
        game.type("env spawn_gentle_man", "aim target", "click 50 50", "wait 2");
        Assert.NotNull(game.find("lost_panel"));
        Assert.Equal("enemy_soldier", game.find("target").tag);

        game.start("1", level: 23);
        game.type("env spawn_gentle_man", "wait 20");
        Assert.True(get<gentle_man_walk>("gentle_man").is_reached);
        game.type("aim target", "click 50 50", "wait 2");
        Assert.Null(game.find("lost_panel"));
        Assert.Equal(1, GameManager.soldier_killed);
    }

    [Fact]
    public void the_hostage_deadline_loses_and_alerts_civilians_and_pedestrians()
    {
        game.start("1", level: 21);
        // The deadline falls between 14.5 and 15.5 seconds: no lost panel at 14.5 but one by 15.5,
        // with civilians and pedestrians alerted and the camera object present.
        game.type("wait 14.5");
        Assert.Null(game.find("lost_panel"));
        game.type("wait 1");
        Assert.NotNull(game.find("lost_panel"));
        Assert.True(get<running_alert>("civilian_0").is_alert);
        Assert.True(get<padestarian_moving>("pedestrian_1").pad_alert);
        Assert.NotNull(game.find("cam_obj"));
        // Thirteen more seconds let civilian_0 reach its run point exactly.
        game.type("wait 13");
        Assert.Equal(game.find("civilian_0_run_point").transform.position, game.find("civilian_0").transform.position);
    }

    [Fact]
    public void the_car_at_its_last_waypoint_loses_with_its_glass_broken_and_wheels_stopped()
    {
        // With the hostage already alerted the car drives on and is expected to reach its last
        // waypoint between 14 and 16 seconds.
        game.start("1", level: 21, before_start: () => get<hostage_controller>("hostage").is_alert = true);
        game.type("wait 14");
        Assert.Null(game.find("lost_panel"));
        game.type("wait 2");
        Assert.NotNull(game.find("lost_panel"));
        Assert.Equal("broken_glass", get<Renderer>("glass").material.name);
        Assert.All(game.find("car").GetComponentsInChildren<rotate>(), w => Assert.Equal(0, w.speed));
        game.type("car explode");
        Assert.Null(game.find("car"));
    }

    [Fact]
    public void a_pedestrian_seen_dead_loses_the_level()
    {
        game.start("1", level: 21);
        // died_actions retags the pedestrian dead and disables its movement; start_view is then
        // expected to lose the level within half a second.
        game.type("pedestrian_0 died_actions");
        Assert.Equal("dead_soldier", game.find("pedestrian_0").tag);
        Assert.False(get<padestarian_moving>("pedestrian_0").enabled);
        Assert.True(game.said("sound: you_spotted (interactive_sound)"));
        game.type("pedestrian_0 start_view", "wait 0.5");
        Assert.NotNull(game.find("lost_panel"));
    }

    [Fact]
    public void vehicles_come_at_their_start_points_in_turn_and_all_after_the_last_wave()
    {
        game.start("1", level: 22);
        // After the first wave one humvee comes at the first start point; after the second, a
        // humvee at the second point and two helicopters. After the third wave the level is won
        // only once the destroyed humvee and helicopter counts reach 2.
        game.kill_wave();
        game.type("wait 0.2");
        GameObject[] humvees = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "humvee(Clone)").ToArray();
        Assert.Equal(new Vector3(-20, 0, 40), humvees.Single().transform.position);
        game.kill_wave();
        game.type("wait 0.2");
        humvees = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "humvee(Clone)").ToArray();
        Assert.Equal(new Vector3(20, 0, 40), humvees[1].transform.position);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "heli(Clone)"));
        Assert.Equal(new Vector3(30, 15, 50), GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "heli(Clone)").transform.position);
        game.kill_wave();
        game.type("wait 1");
        Assert.Null(game.find("won_panel"));
        GameManager.humvee_destroyed = GameManager.heli_destroyed = 2;
        game.type("wait 1");
        Assert.NotNull(game.find("won_panel"));
    }

    [Fact]
    public void effects_fade_back_music_changes_only_past_two_and_rotation_follows_its_axis()
    {
        game.start("1");
        game.type("damage_tint fade_out", "wait 1");
        // fade_out brings the tint alpha to 0.5 within a second and fade_in brings it back to 0;
        // the last argument makes the first comparison accurate to two decimals.
        Assert.Equal(0.5f, get<Renderer>("damage_tint").material.GetColor("_TintColor").a, 2);
        game.type("damage_tint fade_in", "wait 1");
        Assert.Equal(0f, get<Renderer>("damage_tint").material.GetColor("_TintColor").a);
        // An argument of 1 keeps the level music, which has then played twice, while 3, being past
        // two, switches to the action music.
        game.type("ingame_music change_music 1");
        Assert.Equal(2, Host.lines.Count(l => l == "sound: level_music (ingame_music)"));
        game.type("ingame_music change_music 3");
        Assert.True(game.said("sound: action_music (ingame_music)"));

        // Six objects each turn at speed 1 about one axis string; "Y" in capitals is expected to
        // leave the rotation unchanged.
        string[] axes = { "y", "x", "z", "-z", "-x", "Y" };
        Host.add_scene("spin", () =>
        {
            foreach (string axis in axes)
            {
                rotate r = new GameObject(axis).AddComponent<rotate>();
                r.rotate_along = axis;
                r.speed = 1;
            }
        });
        Host.load_scene("spin");
        game.type("wait 1");
        // turned maps world forward into the object's local frame, so its x or y shows which way
        // the object has turned after one second.
        Vector3 turned(string axis) { return Quaternion.Inverse(game.find(axis).transform.rotation) * Vector3.forward; }
        Assert.InRange(turned("y").x, -0.02f, -0.01f);
        Assert.InRange(turned("x").y, 0.01f, 0.02f);
        Assert.Equal(Vector3.forward, turned("z"));
        // A z rotation leaves forward unchanged, so z and -z are checked through the rotated up
        // vector instead, and they lean in opposite directions.
        Assert.InRange((game.find("z").transform.rotation * Vector3.up).x, -0.02f, -0.01f);
        Assert.InRange((game.find("-z").transform.rotation * Vector3.up).x, 0.01f, 0.02f);
        Assert.InRange(turned("-x").y, -0.02f, -0.01f);
        Assert.Equal(Quaternion.identity, game.find("Y").transform.rotation);
    }
}
