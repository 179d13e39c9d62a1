using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each job played through the levels as Game lays them out, frame by frame as the start runs them.</summary>
public class JobTests
{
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

    [Fact]
    public void TitleReturnLoadsTutorial()
    {
        Load(0);
        Engine.Frame(KeyCode.Return);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RollShowsOneToDiceTypeAndNotAfterGameOver()
    {
        Load(2);
        Assert.Equal("000000000", Text("Score"));
        Assert.Equal("0", Text("RollsR"));
        HashSet<string> rolled = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            Engine.Frame(i % 2 == 0 ? KeyCode.UpArrow : KeyCode.C);
            rolled.Add(Text("DiceNum"));
        }
        Assert.Equal(new HashSet<string> { "1", "2", "3", "4", "5", "6" }, rolled);
        Assert.Equal("none", Sprite("DiceIcon"));

        Camera.main.GetComponent<MainGameScript>().gameOver = 1;
        GameObject.Find("DiceNum").GetComponent<Text>().text = "";
        Engine.Frame(KeyCode.C);
        Assert.Equal("", Text("DiceNum"));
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
}
