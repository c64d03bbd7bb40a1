using System;
using UnityEngine;

/// <summary>
/// Starts the game on the stand-in engine and reads the player's commands, one a line, from
/// standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Command(line);
        }
        // As Unity does when the game quits.
        PlayerPrefs.Save();
    }
}
