using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    public SceneTests()
    {
        Engine.Reset();
    }

    static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    [Fact]
    public void TitleSceneLoadsTheKoreanMain()
    {
        new GameObject("tempScene").AddComponent<tempScene>();
        Assert.Contains("load scene 01_main_kor", Printed(() => Engine.Frame(1 / 60f)));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        string[] buttons = { "SceneKOR", "SceneKOR_Menu", "Startkor", "MainBtn", "HowtoBtn", "goARBtn", "Tip02Btn", "Replay" };
        string[] scenes = { "03_download", "temp", "theme_kor", "01_main_chn", "Howto", "03_AR", "Tip02", "01p" };
        for (int i = 0; i < buttons.Length; i++)
        {
            Assert.Equal("load scene " + scenes[i], Printed(() => manager.SendMessage(buttons[i])).Trim());
        }
    }
}
