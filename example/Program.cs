// Starts the game as the engine would: the data folder is the first argument (else ./data), --beta makes a
// beta build; then it reads command lines from standard input until its end or Application.Quit.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (Environment.GetEnvironmentVariable(GooglePlayGames.PlayGamesPlatform.AccountVariable) == null)
            Environment.SetEnvironmentVariable(GooglePlayGames.PlayGamesPlatform.AccountVariable, "Player");
        GameController.BETAVERSION = args.Contains("--beta");
        // Two frames: scene 0 is built, then its Start runs; the first lines see the splash.
        Host.Start(args.FirstOrDefault(a => a != "--beta") ?? "data", 2 * EngineHost.FrameStep);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string answer = Host.Run(line);
            if (answer.Length > 0) Console.Write(answer.EndsWith("\n") ? answer : answer + "\n");
        }
        Host.End();
    }
}
