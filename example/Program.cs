using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: loads the title screen and turns one typed command a line into touches. Progress is
/// kept in playerprefs.txt beside the program.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Boot("menu", Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
        Engine.sceneLoaded += name => Console.WriteLine("[scene " + name + " loaded]");
        Engine.Run(2);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                string shown = Commands.Run(line);
                if (shown != null)
                {
                    Console.WriteLine(shown);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine("cannot do that: " + e.Message);
            }
        }
    }
}
