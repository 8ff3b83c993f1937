using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The console: one command a line, then a frame runs.
//   NAME [ARGUMENT]   press the button of that name, e.g. "StartGameButton" or "DeckCkick 2"
//   type FIELD TEXT   type into a text field, e.g. "type TeamA Lions"
//   wait N            let N seconds of frames pass
public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 3);
        if (words[0] == "wait")
        {
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++)
            {
                Engine.Frame();
            }
            return;
        }
        if (words[0] == "type" && words.Length > 1)
        {
            Text field = Find<Text>(words[1]);
            if (field != null)
            {
                field.text = words.Length > 2 ? words[2] : "";
            }
        }
        else
        {
            Button button = Find<Button>(line.Trim());
            if (button != null)
            {
                button.Press();
            }
        }
        Engine.Frame();
    }

    private static T Find<T>(string name) where T : Component
    {
        GameObject[] found = Engine.objects.Where(o => o.name == name && o.GetComponent<T>() != null).ToArray();
        GameObject shown = found.FirstOrDefault(o => o.activeInHierarchy);
        if (shown == null)
        {
            Console.WriteLine(found.Length > 0 ? name + " is not shown" : "no " + name + " here");
            return null;
        }
        return shown.GetComponent<T>();
    }
}
