using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as the example host does, with a PlayerPrefs file of the tests' own, and types its commands.
/// </summary>
static class Play
{
    public const string PrefsFile = "test-prefs.txt";

    public static MainController Start(string storedPrefs = "")
    {
        File.WriteAllText(PrefsFile, storedPrefs);
        return Restart();
    }

    /// <summary>
    /// Starts again on the PlayerPrefs file as the last run left it, and runs the first frame.
    /// </summary>
    public static MainController Restart()
    {
        UnityEngine.Random.InitState(7);
        MainController game = Host.BuildScene(PrefsFile);
        SceneManager.RunFrame();
        return game;
    }

    public static string Type(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands)
        {
            Host.Run(command, output);
        }
        return output.ToString();
    }

    /// <summary>
    /// Runs frames until the condition holds, at most max of them; whether it came to hold.
    /// </summary>
    public static bool FramesUntil(Func<bool> condition, int max)
    {
        for (int i = 0; i < max && !condition(); i++)
        {
            SceneManager.RunFrame();
        }
        return condition();
    }

    public static List<T> Active<T>()
    {
        return new List<T>(SceneManager.Active<T>());
    }

    /// <summary>
    /// Puts the ball, asleep, at a point, as if it had been carried there.
    /// </summary>
    public static Player HoldBallAt(MainController game, Vector3 position)
    {
        Player player = game.PlaygroundInstance.Player;
        player.GetComponent<Rigidbody2D>().Sleep();
        player.transform.position = position;
        return player;
    }
}
