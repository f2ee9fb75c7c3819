using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene from the example's builders and plays typed lines, as the start does.
static class game
{
    public static void start(string scene, int level = 1, bool keep_prefs = false, Action before_start = null, string geoip = "http://127.0.0.1:9/json/")
    {
        Host.reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sniper_test_prefs.txt");
        if (!keep_prefs) PlayerPrefs.DeleteAll();
        // The preloader's default, for scenes started without it.
        if (!PlayerPrefs.HasKey("sound_value")) PlayerPrefs.SetFloat("sound_value", 0.5f);
        Environment.SetEnvironmentVariable("GEOIP_URL", geoip);
        UnityEngine.Random.InitState(2);
        GameManager.level_no = level;
        scenes.add_all();
        Host.load_scene(scene);
        before_start?.Invoke();
        Host.frame();
    }

    public static void type(params string[] lines)
    {
        foreach (string line in lines) Program.act(line);
    }

    public static GameObject find(string name) { return GameObject.Find(name); }

    public static bool said(string line) { return Host.lines.Contains(line); }

    // Aims at each soldier standing now and fires until it is dead.
    public static void kill_wave()
    {
        foreach (GameObject s in GameObject.FindGameObjectsWithTag("enemy_soldier"))
            for (int shots = 0; s != null && shots < 3; shots++) type("aim " + s.name, "click 50 50", "wait 2");
    }
}
