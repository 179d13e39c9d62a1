using System;
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each job played through the levels as Game lays them out, frame by frame as the start runs them.</summary>
public class JobTests
{
    /// <summary>
    /// Engine keeps its state in static fields, so each load resets the levels and clears quit,
    /// which EscapeOrQQuits leaves true. The frame after Load runs the level's first frame before
    /// anything is looked up.
    /// </summary>
    static void Load(int level)
    {
        Engine.levels = Levels.all;
        Engine.quit = false;
        Engine.Load(level);
        Engine.Frame();
    }

    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static string Sprite(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static List<GameObject> Creatures()
    {
        return Engine.objects.FindAll(o => o.GetComponent<EnemyScript>() != null);
    }

    static List<GameObject> Targets()
    {
        return Engine.objects.FindAll(o => o.GetComponent<EnemyScript2>() != null);
    }

    /// <summary>A clone of one of EnemySpawn's prefabs, as EnemySpawn makes them, placed at x on the ground.</summary>
    static GameObject Spawn(GameObject prefab, float x)
    {
        GameObject spawned = UnityEngine.Object.Instantiate(prefab);
        // -2.2 is the ground height that spawned creatures have in
        // WavesComeEveryLevelTimesFiveAndAHalfSeconds.
        spawned.transform.position = new Vector3(x, -2.2f, -5f);
        return spawned;
    }

    /// <summary>Rolls, then gives the creatures the number rolled.</summary>
    static void RollFor(params GameObject[] creatures)
    {
        // Each creature's hitNum becomes the roll so the next throw matches it. An object with
        // neither enemy script throws here.
        Engine.Frame(KeyCode.C);
        int rolled = Find<RollDice>("DiceIcon").rollNum;
        foreach (GameObject creature in creatures)
        {
            if (creature.GetComponent<EnemyScript>() != null) creature.GetComponent<EnemyScript>().hitNum = rolled;
            else creature.GetComponent<EnemyScript2>().hitNum = rolled;
        }
    }

    [Fact]
    public void TitleReturnLoadsTutorial()
    {
        Load(0);
        Engine.Frame(KeyCode.Return);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RollShowsOneToDiceType()
    {
        Load(2);
        Assert.Equal("000000000", Text("Score"));
        Assert.Equal("0", Text("RollsR"));
        HashSet<string> rolled = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            // Odd frames press C, which gives 100 rolls. With a fair d6, the chance that some face
            // never shows is about 6 × (5/6)^100 ≈ 7e-8.
            Engine.Frame(i % 2 == 0 ? KeyCode.UpArrow : KeyCode.C);
            rolled.Add(Text("DiceNum"));
        }
        Assert.Equal(new HashSet<string> { "1", "2", "3", "4", "5", "6" }, rolled);
        Assert.Equal("none", Sprite("DiceIcon"));
    }

    [Fact]
    public void ArrowsCycleDiceType()
    {
        Load(1);
        string[] right = { "8", "2", "6" };
        foreach (string top in right)
        {
            Engine.Frame(KeyCode.RightArrow);
            Assert.Equal("d" + top + "Sprite", Sprite("Dice"));
            Assert.Equal("d" + top + "IconSprite", Sprite("TypeIcon"));
            Assert.Equal("/" + top, Text("OutOf"));
        }
        Engine.Frame(KeyCode.LeftArrow);
        Assert.Equal("/2", Text("OutOf"));
        Engine.Frame(KeyCode.LeftArrow);
        Assert.Equal("/8", Text("OutOf"));

        while (Find<RollDice>("DiceIcon").rollNum < 7) Engine.Frame(KeyCode.C);
        Engine.Frame(KeyCode.X);
        // While the throw is out the type stays at /8. After 30 frames the dice is back and the
        // arrow works again.
        Engine.Frame(KeyCode.RightArrow);
        Assert.Equal("/8", Text("OutOf"));
        Frames(30);
        Engine.Frame(KeyCode.RightArrow);
        Assert.Equal("/2", Text("OutOf"));
        Assert.InRange(Find<Click>("Dice").RollNum, 1, 2);
        Assert.Equal(Find<Click>("Dice").RollNum, Find<RollDice>("DiceIcon").rollNum);
    }

    [Fact]
    public void EscapeOrQQuits()
    {
        Load(1);
        Engine.Frame(KeyCode.Escape);
        Assert.True(Engine.quit);
        Load(2);
        Engine.Frame(KeyCode.Q);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ThrowFliesRightComesBackAndKeepsBestCombo()
    {
        Load(2);
        Click click = Find<Click>("Dice");
        Engine.Frame(KeyCode.X);
        // The second X comes while the dice is in flight and is not counted, so RollsR stays 1.
        Engine.Frame(KeyCode.X);
        Assert.Equal("1", Text("RollsR"));
        Assert.True(click.transform.position.x > -20f);
        click.combo = 2;
        Frames(30);
        Assert.Equal(new Vector3(-25f, 1f, -15f), click.transform.position);
        Assert.Equal(0f, click.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal("2", Text("ComboR"));

        // Space throws too. A combo of 1 is below the best of 2, so ComboR keeps 2, and the combo
        // itself returns to 0.
        Engine.Frame(KeyCode.Space);
        click.combo = 1;
        Frames(30);
        Assert.Equal("2", Text("RollsR"));
        Assert.Equal("2", Text("ComboR"));
        Assert.Equal(0, click.combo);
    }

    [Fact]
    public void OtherNumberPassesThroughAndNudgesCamera()
    {
        Load(1);
        foreach (GameObject target in Targets())
            target.GetComponent<EnemyScript2>().hitNum = 0;
        Engine.Frame(KeyCode.X);
        float highest = 0f;
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
            highest = Math.Max(highest, Camera.main.transform.position.y);
        }
        // The camera rises by at most 0.08 and settles back at 5.5.
        Assert.Equal(5.58f, highest, 3);
        Assert.Equal(new Vector3(9.7f, 5.5f, -50f), Camera.main.transform.position);
        Assert.Equal("0", Text("HitsR"));
    }

    [Fact]
    public void WavesComeEveryLevelTimesFiveAndAHalfSeconds()
    {
        Load(2);
        int frames = 1;
        while (Creatures().Count == 0)
        {
            Engine.Frame();
            frames++;
        }
        // 5.5 s at 60 frames a second is 330 frames, and frames also counts the frame Load ran.
        Assert.InRange(frames, 330, 331);
        Assert.Equal("5.5", Text("Time"));
        Assert.Equal("5.5", Text("TimeR"));
        GameObject first = Creatures()[0];
        Assert.Equal(55f, first.transform.position.x, 2);
        Assert.Equal(-2.2f, first.transform.position.y, 1);
        Assert.Contains(first.tag, new[] { "Enemy", "Chest", "Potion" });

        EnemySpawn spawn = Camera.main.GetComponent<EnemySpawn>();
        // 853 frames is about 14.2 s, when the level reads 0.95. Putting the timer back to 14.2
        // with a lower level checks that one more frame leaves the level as set.
        Frames(853 - frames);
        Assert.Equal(0.95f, spawn.level, 3);
        spawn.level = 0.5f;
        spawn.LevelTimer = 14.2f;
        Engine.Frame();
        Assert.Equal(0.5f, spawn.level);
    }

    [Fact]
    public void CreaturesHopLeftAndTargetsInPlaceShowingTheirNumber()
    {
        Load(1);
        GameObject target = Targets()[0];
        float highest = -2.2f;
        for (int i = 0; i < 90; i++)
        {
            Engine.Frame();
            highest = Math.Max(highest, target.transform.position.y);
        }
        Assert.Equal(10f, target.transform.position.x);
        Assert.True(highest > -1f);
        SpriteRenderer[] renderers = target.GetComponentsInChildren<SpriteRenderer>();
        // The first renderer is the body and the second the number sprite, named hit plus hitNum.
        Assert.Equal("enemy1", renderers[0].sprite.name);
        Assert.Equal("hit" + target.GetComponent<EnemyScript2>().hitNum, renderers[1].sprite.name);

        Load(2);
        GameObject creature = Spawn(Camera.main.GetComponent<EnemySpawn>().enemy_2, 30f);
        Frames(90);
        Assert.True(creature.transform.position.x < 28f);
        Assert.Equal("hit" + creature.GetComponent<EnemyScript>().hitNum, creature.GetComponentsInChildren<SpriteRenderer>()[1].sprite.name);
    }

    [Fact]
    public void MatchingThrowKnocksCreaturesAwayScoresCombosAndHeals()
    {
        Load(2);
        EnemySpawn spawn = Camera.main.GetComponent<EnemySpawn>();
        PlayerScript player = Find<PlayerScript>("Player");
        player.health = 5;
        GameObject enemy = Spawn(spawn.enemy_1, 15f);
        GameObject chest = Spawn(spawn.chest, 20f);
        GameObject potion = Spawn(spawn.potion, 25f);
        // The frame first lets the clones start, so the hitNum that RollFor sets is the one they
        // keep.
        Engine.Frame();
        RollFor(enemy, chest, potion);
        Engine.Frame(KeyCode.X);
        Frames(40);
        // This is three hits in one throw, and the potion brings health from 5 to 6.
        Assert.Equal("000000728", Text("Score"));
        Assert.Equal("3", Text("HitsR"));
        Assert.Equal(6, player.health);
        // Knocked creatures fly right and are still present 40 frames later. 120 more frames
        // remove them and return Bonus to x 55 at full alpha.
        Assert.True(enemy.transform.position.x > 55f);
        Assert.Contains(enemy, Engine.objects);
        Assert.True(GameObject.Find("Bonus").transform.position.x <= 31.5f);
        Assert.True(GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.a < 1f);

        Frames(120);
        Assert.Empty(Creatures());
        Assert.Equal(55f, GameObject.Find("Bonus").transform.position.x);
        Assert.Equal(1f, GameObject.Find("Bonus").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void EnemyReachingPlayerCostsHealthAndGoesPotionPasses()
    {
        Load(2);
        EnemySpawn spawn = Camera.main.GetComponent<EnemySpawn>();
        PlayerScript player = Find<PlayerScript>("Player");
        GameObject enemy = Spawn(spawn.enemy_1, -26f);
        GameObject potion = Spawn(spawn.potion, -26f);
        // Health starts at 8. The loop stops on the frame it drops and is bounded at 120 frames.
        for (int i = 0; i < 120 && player.health == 8; i++) Engine.Frame();
        Engine.Frame();
        Assert.Equal(7, player.health);
        Assert.Equal("hit7", Sprite("health"));
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        Frames(30);
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
        Assert.DoesNotContain(enemy, Engine.objects);
        // The potion walks past the player without healing.
        Assert.Contains(potion, Engine.objects);
        Assert.Equal(7, player.health);
    }

    [Fact]
    public void GameOverStopsPlayShowsResultsAndReturnRestarts()
    {
        Load(2);
        EnemySpawn spawn = Camera.main.GetComponent<EnemySpawn>();
        Find<PlayerScript>("Player").health = 1;
        Engine.Frame(KeyCode.X);
        Frames(30);
        Spawn(spawn.enemy_1, -27f);
        Frames(60);
        Assert.Equal("none", Sprite("health"));
        Assert.Single(Engine.objects.FindAll(o => o.name == "gameoversfx(Clone)"));
        Assert.Equal(4.8f, GameObject.Find("Results").transform.position.y);
        string time = Text("Time");
        string rolled = Text("DiceNum");
        // After game over, C and X neither roll nor throw, and the clock stops. 400 frames is more
        // than a wave's 330, yet no creature comes.
        Engine.Frame(KeyCode.C);
        Engine.Frame(KeyCode.X);
        Frames(400);
        Assert.Equal(rolled, Text("DiceNum"));
        Assert.Equal("1", Text("RollsR"));
        Assert.Equal(time, Text("Time"));
        Assert.Empty(Creatures());

        Engine.Frame(KeyCode.Return);
        // Return reloads the level, and the extra frame runs its first frame.
        Engine.Frame();
        Assert.Equal("000000000", Text("Score"));
        Assert.Equal("0", Text("RollsR"));
        Assert.Equal("hit8", Sprite("health"));
    }

    [Fact]
    public void ThreeTutorialHitsLoadTheGame()
    {
        Load(1);
        // All tutorial targets get the roll, so one throw hits them all.
        RollFor(Targets().ToArray());
        Engine.Frame(KeyCode.X);
        Frames(30);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MusicBassShrinksCameraAndSetsPlacedWithHysteresis()
    {
        string path = Path.Combine(Path.GetTempPath(), "tone.wav");
        // 80 Hz lies between spectrum bins 3 and 4, since 1024 bins over 0..22050 Hz are about
        // 21.5 Hz wide.
        ISampleProvider tone = new SignalGenerator(44100, 1) { Frequency = 80, Gain = 0.9 }.Take(TimeSpan.FromSeconds(1));
        ISampleProvider silence = new SignalGenerator(44100, 1) { Gain = 0 }.Take(TimeSpan.FromSeconds(1));
        WaveFileWriter.CreateWaveFile16(path, tone.FollowedBy(TimeSpan.FromSeconds(1), silence));
        // Music is set only for this Load and cleared after it, so other tests load without it.
        Levels.music = Program.Wav(path);
        Load(2);
        Levels.music = null;
        MusicMover mover = Camera.main.GetComponent<MusicMover>();
        Frames(30);
        float[] spectrum = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
        Assert.Equal(20f - 0.7f * (spectrum[2] + spectrum[3] + spectrum[4]), Camera.main.orthographicSize, 2);
        Assert.True(Camera.main.orthographicSize < 19.8f);
        Assert.Equal(1, mover.placed);
        // Raising the upper limit alone keeps placed at 1. Only lowering the lower limit sets it
        // to 0.
        mover.c1_upperlimit = 10f;
        Engine.Frame();
        Assert.Equal(1, mover.placed);
        mover.c1_lowerlimit = 5f;
        Engine.Frame();
        Assert.Equal(0, mover.placed);

        // By now the one-second tone has ended, and the silence brings the size back to 20.
        Frames(60);
        Assert.Equal(20f, Camera.main.orthographicSize);
    }

    [Fact]
    public void RollHitDamageAndGameOverMakeTheirSounds()
    {
        Load(2);
        EnemySpawn spawn = Camera.main.GetComponent<EnemySpawn>();
        PlayerScript player = Find<PlayerScript>("Player");
        Engine.Frame(KeyCode.C);
        Assert.True(Find<AudioSource>("DiceIcon").isPlaying);
        GameObject enemy = Spawn(spawn.enemy_1, 15f);
        Engine.Frame();
        RollFor(enemy);
        Engine.Frame(KeyCode.X);
        Frames(20);
        Assert.True(Find<AudioSource>("Dice").isPlaying);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);

        player.health = 1;
        Spawn(spawn.enemy_1, -27f);
        while (player.health == 1) Engine.Frame();
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Frames(2);
        GameObject gameover = Assert.Single(Engine.objects.FindAll(o => o.name == "gameoversfx(Clone)"));
        Assert.True(gameover.GetComponent<AudioSource>().isPlaying);
    }
}
