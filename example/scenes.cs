// The host's scene builders: each scene's objects made in code, with blank placeholder art
// (named clips, textures and materials, nothing drawn or played).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Scene builders: each static builder makes its scene's objects in code and wires their fields
/// directly.
/// </summary>
public static class scenes
{
    /// <summary>
    /// Only the name "1" maps to level, which picks the level to build from GameManager.level_no
    /// when it runs.
    /// </summary>
    public static void add_all()
    {
        Host.add_scene("preloading", preloading);
        Host.add_scene("main_menu", main_menu);
        Host.add_scene("1", level);
    }

    // position: in the world, or from the parent when there is one.
    static GameObject make(string name, Transform parent = null, string tag = null, bool active = true, Vector3 position = default)
    {
        GameObject g = new GameObject(name);
        if (tag != null) g.tag = tag;
        g.transform.parent = parent;
        // The offset is added to the parent's world position without its rotation: a parent at (0,
        // 0, 20) and position (0, 0, -5) give (0, 0, 15).
        g.transform.position = parent == null ? position : parent.position + position;
        // Activity is set last, so an inactive object is already named, tagged and placed;
        // components added by callers go onto it while it is inactive.
        g.SetActive(active);
        return g;
    }

    static T add<T>(string name, Transform parent = null, string tag = null, bool active = true, Vector3 position = default) where T : Component, new()
    {
        return make(name, parent, tag, active, position).AddComponent<T>();
    }

    /// <summary>
    /// Each child is named with its index appended, so "walk_point" gives walk_point0, walk_point1
    /// and so on, and trasn keeps the order of the positions.
    /// </summary>
    static class_of_trans points(string name, Transform parent, params Vector3[] positions)
    {
        return new class_of_trans { trasn = positions.Select((p, i) => make(name + i, parent, position: p).transform).ToArray() };
    }

    static AudioClip clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// One entry per level number 0 to 40, all value except index level: per_level(2) is 41 twos,
    /// and the default -1 overrides none.
    /// </summary>
    static int[] per_level(int value, int level = -1, int level_value = 0)
    {
        return Enumerable.Range(0, 41).Select(i => i == level ? level_value : value).ToArray();
    }

    public static void preloading()
    {
        GameObject geo = make("GeoData");
        GeoData data = geo.AddComponent<GeoData>();
        data.url = Environment.GetEnvironmentVariable("GEOIP_URL") ?? data.url;
        // Kept across later scene loads, unlike the other preloading objects.
        Object.DontDestroyOnLoad(geo);
        make("links").AddComponent<links>();
        // The dialog and loading panel it gets start inactive.
        preloadingscene p = add<preloadingscene>("preloadingscene");
        p.dialog = make("dialog", active: false);
        p.loading_panel = add<loading_screen>("loading_panel", active: false).gameObject;
    }

    public static void main_menu()
    {
        // Tagged MainCamera so Camera.main can find it.
        GameObject cam = make("MainCamera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        PlayFX fx = cam.AddComponent<PlayFX>();
        fx.click = clip("click");
        fx.play_sound = clip("play");
        fx.weapon_sound = clip("weapon");
        make("links").AddComponent<links>();
        Transform canvas = make("canvas").transform;
        main_menu_1 menu = add<main_menu_1>("main_menu_1");
        // Directly under the canvas, only the main menu panel, rate-us panel, close button, banner
        // and zoom text start active.
        menu.main_menu_panel = make("main_menu_panel", canvas);
        menu.mission_selection_panel = make("mission_selection_panel", canvas, active: false);
        menu.level_selection_panel = make("level_selection_panel", canvas, active: false);
        // Six hidden level markers under the level selection panel, level_marker_0 to
        // level_marker_5.
        menu.levels_text = Enumerable.Range(0, 6).Select(i => make("level_marker_" + i, menu.level_selection_panel.transform, active: false)).ToArray();
        menu.setting_menu_panel = make("setting_menu_panel", canvas, active: false);
        // Each setting has an on and an off object, both active when built.
        menu.settings_music_btn = new[] { make("music_on", menu.setting_menu_panel.transform), make("music_off", menu.setting_menu_panel.transform) };
        menu.settings_sound_btn = new[] { make("sound_on", menu.setting_menu_panel.transform), make("sound_off", menu.setting_menu_panel.transform) };
        menu.Weapon_Selection = make("Weapon_Selection", canvas, active: false);
        menu.rate_us_panel = add<rate_us_panel>("rate_us_panel", canvas).gameObject;
        menu.adv_panel = make("adv_panel", canvas, active: false);
        menu.share_panel = make("share_panel", canvas, active: false);
        menu.not_enough_panel = make("not_enough_panel", canvas, active: false);
        menu.store_panel = add<store>("store_panel", canvas, "store", false).gameObject;
        menu.close_btn = make("close_btn", canvas);
        menu.continue_btn = make("continue_btn", canvas, active: false);
        menu.loading_panel = add<loading_screen>("loading_panel", canvas, active: false).gameObject;
        menu.env_obj = make("menu_env", active: false);
        add<custom_banner>("custom_banner", canvas, "custom_banner");
        GameObject ads = make("ads", tag: "ads_obj");
        ads.AddComponent<Fb_custom_banner>();
        ads.AddComponent<ads_billing>();
        make("share").AddComponent<Share>();
        make("game_data").AddComponent<game_data>();
        add<test>("test").zoom_level_text = add<Text>("zoom_text", canvas);
    }

    public static void level()
    {
        // A level number of 0 is built as level 1.
        int level_no = GameManager.level_no == 0 ? 1 : GameManager.level_no;
        GameObject cam = make("MainCamera", tag: "MainCamera", position: new Vector3(0, 1, 0));
        cam.AddComponent<Camera>();
        make("Player", tag: "Player", position: new Vector3(0, 1, 0));
        add<Gun>("gun", tag: "gun");
        add<bullet_manager>("bullet_manager");
        make("golden_bullet_setter").AddComponent<golden_bullet_setter>();

        GameObject gui = make("ingamegui", tag: "ingamegui");
        gui.AddComponent<GameManager>();
        // GameManager and InGameGUI share one object; the kill text starts at "0" and both end
        // panels start hidden.
        InGameGUI hud = gui.AddComponent<InGameGUI>();
        hud.soldier_killed_text = add<Text>("soldier_killed_text", gui.transform);
        hud.soldier_killed_text.text = "0";
        hud.won_panel = make("won_panel", gui.transform, active: false);
        hud.lost_panel = make("lost_panel", gui.transform, active: false);

        GameObject sound = make("interactive_sound", tag: "interactive_sound");
        // ingame_sounds plays through the AudioSource on its own object, so both go on the same
        // one.
        sound.AddComponent<AudioSource>();
        sounds(sound.AddComponent<ingame_sounds>());

        GameObject env = make("env", tag: "env");
        array_start_pos start = env.AddComponent<array_start_pos>();
        // A simple level unless target_mission makes it the escape mission.
        start.is_simple_level = true;
        start.cam_obj = make("cam_obj", env.transform, active: false);
        // A spawn's index is its id: the same index picks its route and its attacking point below.
        Vector3[] spawns = { new Vector3(0, 0, 20), new Vector3(4, 0, 22), new Vector3(-12, 0, 30) };
        start.array_enemy_pos = spawns.Select((p, i) => make("spawn_point_" + i, env.transform, position: p).transform).ToArray();
        // Two humvee starts on the ground and two heli starts 15 units up, to the left and right.
        start.humvee_start_pos = points("humvee_start", env.transform, new Vector3(-20, 0, 40), new Vector3(20, 0, 40));
        start.heli_start_pos = points("heli_start", env.transform, new Vector3(-30, 15, 50), new Vector3(30, 15, 50));
        // Each spawn id's patrol route and attacking point.
        env.AddComponent<array_class_of_trans>().class_of_trans_array = spawns.Select((p, i) =>
            points("route_" + i + "_", env.transform, p + new Vector3(-2, 0, 0), p + new Vector3(0, 0, 2), p + new Vector3(2, 0, 0))).ToArray();
        // Spawn 1 at (4, 0, 22) gets route points (2, 0, 22), (4, 0, 24) and (6, 0, 22), named
        // route_1_0 to route_1_2, and an attacking point at (4, 0, 17).
        env.AddComponent<dest_positions>().array_class_of_trans = spawns.Select((p, i) =>
            points("attacking_point_" + i + "_", env.transform, p + new Vector3(0, 0, -5))).ToArray();

        enemy_spawner spawner = add<enemy_spawner>("enemy_spawner", tag: "enemy_spawner");
        // Every level gets 2 waves, at most 4, and no vehicles; target_mission changes only its
        // own level's entries.
        spawner.number_of_waves = per_level(2);
        spawner.max_number_of_waves = per_level(4);
        spawner.number_of_humvees = per_level(0);
        spawner.number_of_helis = per_level(0);
        // The template soldier is built complete, then passed to make_prefab.
        spawner.enemy_soldier_prefab = Host.make_prefab(soldier("soldier"));

        // target_mission indexes the 41-entry arrays by level number, so it needs level_no to be
        // at most 40.
        if (level_no > 20) target_mission(level_no, start, spawner);
        // A sentry stands on patrol in level 2, not alerted.
        if (level_no == 2) soldier("sentry", new Vector3(0, 0, 35)).SendMessage("my_spawn_id", 0);

        GameObject music = make("ingame_music", tag: "ingame_music");
        // The level music sits on the source; the action music is handed to ingame_music.
        music.AddComponent<AudioSource>().clip = clip("level_music");
        music.AddComponent<ingame_music>().ingame_playing_music = clip("action_music");
        add<on_barrel_explode>("barrel", position: new Vector3(8, 0, 20)).destroy_prefab = Host.make_prefab(make("explosion"));
        fade_in_out tint = add<fade_in_out>("damage_tint");
        // The tint renderer lives on the same object and gets a material named tint.
        tint.render_to_fade = tint.gameObject.AddComponent<Renderer>();
        tint.render_to_fade.material = new Material { name = "tint" };

        dummy_graphics graphics = add<dummy_graphics>("dummy_graphics");
        graphics.cross_hair = new Texture2D(64, 64) { name = "cross_hair" };
        // Both bullets are full objects turned into prefabs; the golden one brings its own camera,
        // sounds and effects.
        graphics.simple_bullet = Host.make_prefab(add<simple_bullet_mover>("simple_bullet").gameObject);
        graphics.golden_bullet = Host.make_prefab(golden_bullet());
    }

    // Mission 1: targets among civilians, pedestrians, a hostage and a car; level 22 adds vehicles
    // to the waves and level 23 is an escape mission.
    static void target_mission(int level_no, array_start_pos start, enemy_spawner spawner)
    {
        // One wave in every target level except 22, which gets two; vehicle prefabs are set for
        // all, but only level 22 gets counts, two humvees and two helis.
        spawner.number_of_waves[level_no] = level_no == 22 ? 2 : 1;
        spawner.humvee_prefab = Host.make_prefab(make("humvee"));
        spawner.heli_prefab = Host.make_prefab(make("heli"));
        if (level_no == 22) { spawner.number_of_humvees[22] = 2; spawner.number_of_helis[22] = 2; }
        // One blood prefab is shared by every target and the hostage.
        GameObject blood = Host.make_prefab(make("blood"));
        if (level_no == 23)
        {
            // The gentle man comes first among the enemy soldiers once he is in.
            start.is_escape_mission = true;
            start.is_simple_level = false;
            // He is built, given a walk to (-8, 0, 14) then (-4, 0, 12) in world positions, then
            // hidden until spawn_gentle_man shows him.
            start.gentle_man = target_soldier("gentle_man", new Vector3(-8, 0, 18), blood).gameObject;
            start.gentle_man.AddComponent<gentle_man_walk>().moving_positions = points("gentle_man_point", null, new Vector3(-8, 0, 14), new Vector3(-4, 0, 12)).trasn;
            start.gentle_man.SetActive(false);
            target_soldier("target", new Vector3(-1, 0, 25), blood);
            target_soldier("second_target", new Vector3(6, 0, 28), blood);
            // Level 23 returns here, with no car, walking target, pedestrians, civilians or
            // hostage.
            return;
        }
        target_damage target = target_soldier("target", new Vector3(-1, 0, 25), blood);
        // Sets the first target's car flag in the other target levels.
        target.car = true;
        target_soldier("walking_target", new Vector3(10, 0, 30), blood).gameObject.AddComponent<move_toward>().moving_positions =
            points("walk_point", null, new Vector3(10, 0, 30), new Vector3(10, 0, 45), new Vector3(20, 0, 60)).trasn;
        for (int i = 0; i < 2; i++)
        {
            // Two of each, three units apart: pedestrians tagged public at x -6 and -3, civilians
            // tagged civilions at x 6 and 9, all at z 16.
            GameObject walker = make("pedestrian_" + i, tag: "public", position: new Vector3(-6 + i * 3, 0, 16));
            walker.AddComponent<Animator>();
            // Each pedestrian's path runs from where it stands to eight units further along z.
            walker.AddComponent<padestarian_moving>().moving_positions = points("pedestrian_" + i + "_point", null, walker.transform.position, walker.transform.position + new Vector3(0, 0, 8)).trasn;
            walker.AddComponent<padestarian_damage>();
            GameObject civilian = make("civilian_" + i, tag: "civilions", position: new Vector3(6 + i * 3, 0, 16));
            civilian.AddComponent<Animator>();
            civilian.AddComponent<running_alert>().run_point = make("civilian_" + i + "_run_point", position: new Vector3(30, 0, 16)).transform;
        }
        hostage_controller hostage = add<hostage_controller>("hostage", tag: "hostage", position: new Vector3(-3, 0, 24));
        hostage.gameObject.AddComponent<Animator>();
        hostage.run_point = make("hostage_run_point", position: new Vector3(-25, 0, 24)).transform;
        // The hostage's current and starting blood prefabs are the same blood prefab, and both
        // spawn points are its own transform.
        hostage.blood_prefab = hostage.start_blood_prefab = blood;
        hostage.blood_spwan_pos = hostage.start_blood_pos = hostage.transform;
        GameObject route = make("car_route", tag: "carmoverpos", position: new Vector3(-30, 0, 40));
        // The car's route points are children of the tagged object, at world (-30, 0, 40), (0, 0,
        // 40) and (30, 0, 40); the returned list is not kept.
        points("car_point", route.transform, Vector3.zero, new Vector3(30, 0, 0), new Vector3(60, 0, 0));
        carmover car = add<carmover>("car", tag: "targetcar");
        // The glass renderer is a child of the car and starts with the intact material; the broken
        // one is kept aside.
        car.glass = add<Renderer>("glass", car.transform);
        car.glass.material = new Material { name = "glass" };
        car.brokenglass = new Material { name = "broken_glass" };
        for (int i = 0; i < 4; i++) add<rotate>("wheel_" + i, car.transform).rotate_along = "x";
    }

    static target_damage target_soldier(string name, Vector3 position, GameObject blood)
    {
        // Tagged as an enemy soldier, with a 1 by 2 by 1 box raised by 1, so at (-1, 0, 25) it
        // spans x -1.5 to -0.5, y 0 to 2 and z 24.5 to 25.5.
        GameObject t = make(name, tag: "enemy_soldier", position: position);
        BoxCollider box = t.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        target_damage damage = t.AddComponent<target_damage>();
        damage.animator = t.AddComponent<Animator>();
        damage.blood_prefab = blood;
        damage.blood_spwan_pos = t.transform;
        return damage;
    }

    static GameObject soldier(string name, Vector3 position = default)
    {
        GameObject s = make(name, tag: "enemy_soldier", position: position);
        Animator animator = s.AddComponent<Animator>();
        BoxCollider box = s.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        // Movement and attack share the one animator; attack starts disabled.
        s.AddComponent<enemy_movement_static>().anim_controller = animator;
        enemy_attacking_static attack = s.AddComponent<enemy_attacking_static>();
        attack.enabled = false;
        attack.anim_controller = animator;
        // The fire point is 1.5 up and 0.5 along z from the soldier.
        attack.bullet_fire_pos = make("fire_point", s.transform, position: new Vector3(0, 1.5f, 0.5f)).transform;
        // Each call builds its own enemy bullet prefab, so the template soldier and the level 2
        // sentry each get one.
        attack.bullet_prefab = Host.make_prefab(add<enemy_bullet_mover>("enemy_bullet").gameObject);
        s.AddComponent<enemy_damage_manager>();
        return s;
    }

    static GameObject golden_bullet()
    {
        GameObject g = make("golden_bullet");
        golden_bullet_starter starter = g.AddComponent<golden_bullet_starter>();
        golden_effect_controller effect = g.AddComponent<golden_effect_controller>();
        g.AddComponent<AudioSource>();
        // Its own AudioSource and ingame_sounds let it play the same eight clips as the level's
        // sound object.
        sounds(g.AddComponent<ingame_sounds>());
        starter.barrel_obj = make("barrel", g.transform);
        starter.muzzle = make("muzzle", g.transform, active: false);
        starter.lines_particals = make("lines", g.transform, active: false);
        starter.start = make("start", g.transform).transform;
        starter.end = make("end", g.transform, position: new Vector3(0, 0, 0.5f)).transform;
        // The kill camera sits 0.3 up and 1 behind, with a 2.9-second clip named cam_anim1.
        effect.cam_object = make("kill_camera", g.transform, position: new Vector3(0, 0.3f, -1));
        effect.cam_object.AddComponent<Animation>().AddClip(new AnimationClip { length = 2.9f }, "cam_anim1");
        effect.cam_object.AddComponent<kill_camera>();
        effect.bullet_prefab = make("bullet", g.transform);
        effect.blood_prefab = Host.make_prefab(make("blood"));
        return g;
    }

    /// <summary>
    /// Fills all eight clips by name; both the interactive sound object and the golden bullet use
    /// it.
    /// </summary>
    static void sounds(ingame_sounds s)
    {
        s.fire_sound = clip("fire");
        s.you_spotted = clip("you_spotted");
        s.wave_sound = clip("wave");
        s.golden_shot = clip("golden_shot");
        s.scream_sound = clip("scream");
        s.barrel_sound = clip("barrel_blast");
        s.moving_sound = clip("bullet_flight");
        s.hit_sound = clip("hit");
    }
}
