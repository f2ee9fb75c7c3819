using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene from the example's builders and plays typed lines, as the start does.
static class game
{
    public static void start(string scene, int level = 1, bool keep_prefs = false)
    {
        Host.reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sniper_test_prefs.txt");
        if (!keep_prefs) PlayerPrefs.DeleteAll();
        if (Environment.GetEnvironmentVariable("GEOIP_URL") == null) Environment.SetEnvironmentVariable("GEOIP_URL", "http://127.0.0.1:9/json/");
        UnityEngine.Random.InitState(7);
        GameManager.level_no = level;
        scenes.add_all();
        Host.load_scene(scene);
        Host.frame();
    }

    public static void type(params string[] lines)
    {
        foreach (string line in lines) Program.act(line);
    }

    public static GameObject find(string name) { return GameObject.Find(name); }

    public static bool said(string line) { return Host.lines.Contains(line); }
}
