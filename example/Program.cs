// The start: builds the scene "preloading", then reads a player's actions, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Set before any scene is built, so preferences read while preloading come from this file.
        PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
        // The builders are registered before the first load asks for one by name.
        scenes.add_all();
        Host.load_scene("preloading");
        Host.frame();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) act(line);
    }

    // One typed line: wait, click, aim, play, look, or a button press on an object.
    public static void act(string line)
    {
        // At most three words, empty ones dropped, so the third keeps its spaces: "gun fire 3 5"
        // gives "gun", "fire" and "3 5".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "look") { Console.Write(Host.look()); return; }
        // A seconds value that is not a number throws here; "wait" alone falls through and is
        // looked up as an object name.
        if (words[0] == "wait" && words.Length > 1) { Host.run(float.Parse(words[1], CultureInfo.InvariantCulture)); return; }
        if (words[0] == "click" && words.Length > 2)
        {
            GUI.click = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
            Host.frame();
            return;
        }
        // For aim and play the object is the second word; otherwise the first word is the object
        // and the second the message, as in "gun fire 3".
        string name = words.Length > 1 && (words[0] == "aim" || words[0] == "play") ? words[1] : words[0];
        GameObject target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return; }
        if (words[0] == "aim") Camera.main.transform.LookAt(target.transform.position + (target.GetComponent<BoxCollider>()?.center ?? Vector3.zero));
        else if (words[0] == "play" && words.Length > 2) target.GetComponent<Animator>().Play(words[2]);
        else if (words.Length > 1) target.SendMessage(words[1], words.Length > 2 ? argument(words[2]) : null);
        Host.frame();
    }

    /// <summary>
    /// Integer first, so "3" sends int 3, "2.5" a float and anything else the text itself.
    /// </summary>
    static object argument(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return text;
    }
}
