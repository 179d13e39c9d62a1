// The three levels, laid out in code as the editor would have, with only the objects, names, tags,
// components and inspector values that the scripts use.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
    public static readonly Action[] all = { Title, Tutorial, Game };
    /// <summary>Level 2's music: missing art, silence unless the start is given a WAV.</summary>
    public static AudioClip music;
    /// <summary>The placeholder for each sound that the scripts play: one second of silence.</summary>
    static readonly AudioClip silence = new AudioClip("silence", new float[44100], 44100);

    static void Title()
    {
        Add<Title>(Make("Title", 0f, 0f, 0f));
    }

    static void Tutorial()
    {
        Table(null);
        Add<Tutorial>(Make("Tutorial", 0f, 0f, 0f));
        foreach (float x in new[] { 10f, 15f, 20f, 25f })
            Creature<EnemyScript2>("target", "Untagged", x);
    }

    static void Game()
    {
        GameObject results = Make("Results", 9f, -40f, -45f);
        Add<SpriteRenderer>(results);
        GameObject camera = Table(results.transform);
        EnemySpawn spawn = Add<EnemySpawn>(camera);
        spawn.enemy_1 = Engine.Prefab(Creature<EnemyScript>("enemy_1", "Enemy", 0f));
        spawn.enemy_2 = Engine.Prefab(Creature<EnemyScript>("enemy_2", "Enemy", 0f));
        spawn.enemy_3 = Engine.Prefab(Creature<EnemyScript>("enemy_3", "Enemy", 0f));
        spawn.enemy_4 = Engine.Prefab(Creature<EnemyScript>("enemy_4", "Enemy", 0f));
        spawn.chest = Engine.Prefab(Creature<EnemyScript>("chest", "Chest", 0f));
        spawn.potion = Engine.Prefab(Creature<EnemyScript>("potion", "Potion", 0f));
        MusicMover mover = Add<MusicMover>(camera);
        mover.c1_upperlimit = 0.15f;
        mover.c1_lowerlimit = 0.05f;
        AudioSource sound = Add<AudioSource>(camera);
        sound.clip = music ?? silence;
        sound.loop = true;
        sound.playOnAwake = true;
        GameObject gameoversfx = Make("gameoversfx", 0f, 0f, 0f);
        Add<AudioSource>(gameoversfx).playOnAwake = true;
        camera.GetComponent<MainGameScript>().gameoversfx = Engine.Prefab(gameoversfx);
        GameObject player = Make("Player", -30f, -1f, -5f);
        Add<PlayerScript>(player);
        Add<SpriteRenderer>(player);
        Add<AudioSource>(player);
        Add<BoxCollider2D>(player).size = new Vector2(2f, 4f);
        Add<SpriteRenderer>(Make("health", -28f, 20f, -10f));
        Label("Time", 0f, 22f, null);
        Label("TimeR", 12f, -45f, results.transform);
    }

    /// <summary>What levels 1 and 2 share: the camera, the die, its icon, the texts and Bonus. Returns the camera.</summary>
    static GameObject Table(Transform results)
    {
        GameObject camera = Make("Main Camera", 9.7f, 5.5f, -50f);
        camera.tag = "MainCamera";
        Add<Camera>(camera).orthographicSize = 20f;
        Add<MainGameScript>(camera);
        GameObject dice = Make("Dice", -25f, 1f, -15f);
        Add<Click>(dice);
        Add<SpriteRenderer>(dice);
        Rigidbody2D body = Add<Rigidbody2D>(dice);
        body.gravityScale = 0f;
        body.mass = 6f;
        Add<AudioSource>(dice);
        Add<BoxCollider2D>(dice);
        GameObject icon = Make("DiceIcon", -20f, 21f, -10f);
        Add<SpriteRenderer>(icon).sprite = Add<RollDice>(icon).hit1;
        Add<AudioSource>(icon);
        Label("DiceNum", -20f, 21f, null);
        Label("OutOf", -17f, 21f, null);
        Add<SpriteRenderer>(Make("TypeIcon", -12f, 21f, -10f));
        Label("Score", 30f, 22f, null);
        Add<SpriteRenderer>(Make("Bonus", 55f, 1.9f, -20f));
        Label("RollsR", 12f, -37f, results);
        Label("HitsR", 12f, -39f, results);
        Label("ScoreR", 12f, -41f, results);
        Label("ComboR", 12f, -43f, results);
        return camera;
    }

    /// <summary>A creature on the ground with its number on a child renderer.</summary>
    static GameObject Creature<T>(string name, string tag, float x) where T : MonoBehaviour, new()
    {
        GameObject creature = Make(name, x, -2.2f, -5f);
        creature.tag = tag;
        Add<T>(creature);
        Add<SpriteRenderer>(creature);
        Add<Rigidbody2D>(creature);
        Add<AudioSource>(creature);
        Add<BoxCollider2D>(creature).size = new Vector2(1.6f, 1.6f);
        GameObject number = Make("number", x, -0.6f, -5f);
        number.transform.parent = creature.transform;
        Add<SpriteRenderer>(number);
        return creature;
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static void Label(string name, float x, float y, Transform parent)
    {
        GameObject label = Make(name, x, y, -10f);
        label.transform.parent = parent;
        Add<Text>(label);
    }

    /// <summary>Adds the component; each Sprite field of a script gets a blank placeholder named after the field, a source the silent clip.</summary>
    static T Add<T>(GameObject o) where T : Component, new()
    {
        T component = o.AddComponent<T>();
        if (component is AudioSource source) source.clip = silence;
        foreach (FieldInfo field in typeof(T).GetFields())
            if (component is MonoBehaviour && field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite(field.Name));
        return component;
    }
}
