using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Each test starts the game afresh, with no saved data, as the console starts it: the scene built
// and loaded. Screen holds what it printed.
public abstract class SceneTest
{
    protected readonly StringWriter Screen = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        GameManager.ROUND_DURATION = 1;
        GameManager.MAX_PASS = 5;
        AdManager.ad = null;
        Console.SetOut(Screen);
        GameScene.Build();
        Engine.Load();
    }

    protected static void Press(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.Last(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    // The game started again as its own program, with what was saved so far: what it prints.
    protected static string Restart(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(GameScene).Assembly.Location);
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        using (Process game = Process.Start(start))
        {
            game.StandardInput.Write(string.Join("\n", commands) + "\n");
            game.StandardInput.Close();
            string output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            return output;
        }
    }
}
