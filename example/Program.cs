// The host: does the engine's part. Builds each scene's objects in code and runs the player loop from typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine(Host.Execute("show"));
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit") break;
            string output = Host.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
        PlayerPrefs.Save();
    }
}
