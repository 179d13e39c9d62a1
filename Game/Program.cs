// The start: does the engine's part for the stand-in. It loads level 0, reads lines of KeyCode names
// from standard input (all of a line pressed in one frame; a number N runs N frames with no key;
// an empty line runs one frame) and prints the screen after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.levels = Levels.all;
        Engine.Load(0);
        Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 1 && int.TryParse(words[0], out int frames))
            {
                for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
            }
            else
            {
                List<KeyCode> keys = new List<KeyCode>();
                foreach (string word in words)
                {
                    if (Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                    else Console.WriteLine("not a key: " + word);
                }
                Engine.Frame(keys.ToArray());
            }
            Print();
        }
    }

    /// <summary>The level, the main camera, then each object that has a Text or a SpriteRenderer.</summary>
    static void Print()
    {
        if (Engine.quit)
        {
            Console.WriteLine("quit");
            return;
        }
        Console.WriteLine("level " + Application.loadedLevel);
        Camera camera = Camera.main;
        if (camera != null)
            Console.WriteLine("camera " + Show(camera.transform.position) + " size " + Show(camera.orthographicSize));
        foreach (GameObject o in Engine.objects)
        {
            Text text = o.GetComponent<Text>();
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            if (text == null && renderer == null) continue;
            string shown = text != null ? "\"" + text.text + "\"" : renderer.sprite == null ? "-" : renderer.sprite.name;
            if (renderer != null && !renderer.color.Equals(Color.white))
                shown += " colour " + Show(renderer.color.r) + " " + Show(renderer.color.g) + " " + Show(renderer.color.b) + " " + Show(renderer.color.a);
            string name = o.name;
            for (Transform p = o.transform.parent; p != null; p = p.parent) name = p.name + "/" + name;
            Console.WriteLine("  " + name + " " + Show(o.transform.position) + " " + shown);
        }
    }

    static string Show(Vector3 v)
    {
        return "(" + Show(v.x) + ", " + Show(v.y) + ", " + Show(v.z) + ")";
    }

    static string Show(float f)
    {
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
