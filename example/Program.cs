using System;
using UnityEngine;

/// <summary>
/// The host's part: puts GameInterface on a GameObject, then plays one frame per line of standard input,
/// holding down the key the line names (Escape), until the input ends or the game quits.
/// </summary>
public class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += delegate { quit = true; };
        new GameObject("GameInterface").AddComponent<GameInterface>();

        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            KeyCode key;
            if (Enum.TryParse(line.Trim(), out key))
            {
                Engine.Frame(1f / 30, key);
            }
            else
            {
                Engine.Frame(1f / 30);
            }
        }
    }
}
