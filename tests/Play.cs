using System;
using System.IO;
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
            Array.ForEach(commands, Player.Run);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Split(Environment.NewLine);
    }

    // From the splash through the menus, with the first truck, into the level by day.
    protected static string[] Drive(int level)
    {
        return Run("wait 4.1", "click MainMenu.AcceptFunc", "click MainMenu.Play", "click CarChange.SelectBtn",
            "click LevelSelection.LevelNo " + level, "click LevelSelection.Playbtn", "click ModeSelection.Select");
    }

    protected static string[] Finish(int level)
    {
        Drive(level);
        return Run("hit EndPoint", "wait 4.5", "show");
    }
}
