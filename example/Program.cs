using System;
using UnityEngine;

// Starts the game: builds the scene, loads it, then reads the console's commands until the input
// ends or the game quits.
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        Engine.Load();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }
}
