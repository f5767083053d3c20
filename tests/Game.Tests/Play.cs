using System.IO;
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
}
