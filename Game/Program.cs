// The start: does the engine's part for the stand-in. It loads level 0, reads lines of KeyCode names
// from standard input (all of a line pressed in one frame; a number N runs N frames with no key;
// an empty line runs one frame) and prints the screen after each line. A WAV file named as the
// first argument is level 2's music.
using System;
using System.Collections.Generic;
using System.Globalization;
using NAudio.Wave;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0) Levels.music = Wav(args[0]);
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
                    if (char.IsLetter(word[0]) && Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                    else Console.WriteLine("not a key: " + word);
                }
                Engine.Frame(keys.ToArray());
            }
            Print();
        }
    }

    /// <summary>A 16-bit PCM WAV file's first channel as a clip.</summary>
    public static AudioClip Wav(string path)
    {
        using (WaveFileReader reader = new WaveFileReader(path))
        {
            int channels = reader.WaveFormat.Channels;
            float[] all = new float[reader.SampleCount * channels];
            int read = reader.ToSampleProvider().Read(all);
            float[] first = new float[read / channels];
            for (int i = 0; i < first.Length; i++) first[i] = all[i * channels];
            return new AudioClip(path, first, reader.WaveFormat.SampleRate);
        }
    }

    /// <summary>The level, the main camera, each object that has a Text or a SpriteRenderer, then the sources playing.</summary>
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
        List<string> playing = Engine.objects.FindAll(o => o.GetComponent<AudioSource>() != null && o.GetComponent<AudioSource>().isPlaying).ConvertAll(o => o.name);
        Console.WriteLine("playing: " + string.Join(", ", playing));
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
