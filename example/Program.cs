using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host, doing what Unity does outside the scripts: registers the scenes, keeps PlayerPrefs in the
/// working directory, loads the boot scene and plays frames from commands typed one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Start("Boot", "PlayerPrefs.txt", Environment.TickCount);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "") continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "quit") return;
            else if (words[0] == "screen") Console.Write(Describe());
            else if (words.Length < 2) Console.WriteLine("commands: wait S, click NAME, hold S, screen, quit");
            else if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "hold") Hold(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "click" && !Click(words[1])) Console.WriteLine("no active button named " + words[1]);
        }
        if (Engine.QuitRequested) Console.WriteLine("The game quit.");
    }

    /// <summary>Presses and releases the mouse over the active object of that name that has a collider.</summary>
    public static bool Click(string name)
    {
        foreach (GameObject g in Engine.Objects)
            if (g.name == name && g.activeInHierarchy && g.GetComponent<Collider2D>() != null)
            {
                Vector3 at = Camera.main.WorldToScreenPoint(g.transform.position);
                Engine.Mouse(at, true);
                Engine.Frame();
                Engine.Mouse(at, false);
                Engine.Frame();
                return true;
            }
        return false;
    }

    /// <summary>Presses at an empty spot of the view for that many seconds, then releases.</summary>
    public static void Hold(float seconds)
    {
        Vector3 at = new Vector3(Screen.width / 2f, Screen.height * 0.9f, 0);
        Engine.Mouse(at, true);
        Engine.Run(seconds);
        Engine.Mouse(at, false);
        Engine.Frame();
    }

    /// <summary>What the screen shows: texts, GUI labels, objects with a collider, sounds playing.</summary>
    public static string Describe()
    {
        StringBuilder texts = new StringBuilder(), objects = new StringBuilder(), sounds = new StringBuilder();
        foreach (GameObject g in Engine.Objects)
        {
            if (!g.activeInHierarchy) continue;
            tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            AudioSource source = g.GetComponent<AudioSource>();
            if (text != null) texts.AppendLine("text " + g.name + ": " + text.text);
            if (g.GetComponent<Collider2D>() != null)
                objects.AppendLine("object " + g.name + " at " + g.transform.position + (sprite != null && sprite.sprite != null ? " sprite " + sprite.sprite.name : ""));
            if (source != null && source.isPlaying) sounds.Append(" " + g.name);
        }
        foreach (string label in Engine.Labels) texts.AppendLine("label: " + label);
        return texts.ToString() + objects + "playing:" + sounds + "\n";
    }
}
