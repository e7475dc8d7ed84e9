using System;
using UnityEngine;

/// <summary>The start: the menu scene, then a command a line from standard input; end of input quits.</summary>
public static class Program
{
    public static void Main()
    {
        Console.Write(Host.Start());
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            Console.Write(Host.Do(line));
        if (!Engine.HasQuit)
            Console.Write(Host.Do("quit"));
    }
}
