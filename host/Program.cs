using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity host's part. Builds the scene, runs its first frame, then takes input lines from the
/// file named on the command line (or standard input) and prints what the player reads.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.SetError(Console.Out);
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        SceneManager.loader = index => Scene.Build();
        Scene.Build();
        var session = new Session(Console.Out);
        Frame.Step();
        session.Print();
        string line;
        while (!Application.quitRequested && (line = input.ReadLine()) != null)
            session.Run(line);
    }
}
