using System;
using UnityEngine;

/// <summary>
/// Starts the program: plays the scene on Model.EDXF in the working folder, then reads commands
/// from standard input (click NAME, key KEY, press LABEL) until the input ends or Ok quits.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Scene scene = Scene.Build();
        if (!scene.Load(text => Console.WriteLine("loading " + text)))
        {
            Console.WriteLine("loading stopped: Model.EDXF in " + Environment.CurrentDirectory + " could not be read as a model");
            return 1;
        }
        Console.WriteLine(scene.Screen());
        string line;
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(scene.Command(line));
        }
        if (EngineHost.quitRequested) Console.WriteLine("application quit");
        return 0;
    }
}
