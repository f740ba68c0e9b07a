using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh launch with empty prefs and plays through the example's commands.
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Player.Launch();
    }

    // Runs the commands and returns what they printed, a line each.
    protected static string[] Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Player.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Split(Environment.NewLine);
    }
}
