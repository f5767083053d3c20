// The host's part, as Unity would play it: builds what the scene holds, runs frames and reads typed commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The scene: the main camera with its controller, then the object with MainController, whose Awake builds the rest.
    /// </summary>
    public static MainController BuildScene(string playerPrefsPath)
    {
        SceneManager.Reset(playerPrefsPath);
        Screen.width = 1080;
        Screen.height = 1920;
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.SetActive(false);
        camera.AddComponent<Camera>();
        CameraController cameraController = camera.AddComponent<CameraController>();
        cameraController.CamFollowSpeed = 3;
        cameraController.CameraStartPosition = new Vector3(0, 0, -50);
        camera.SetActive(true);
        return new GameObject("MainController").AddComponent<MainController>();
    }

    /// <summary>
    /// Runs one typed command: frames N, click X Y, press NAME or show.
    /// </summary>
    public static void Run(string command, TextWriter output)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames && !SceneManager.QuitRequested; i++)
            {
                SceneManager.RunFrame();
            }
        }
        else if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            SceneManager.RunFrame(new Vector2(x, y));
        }
        else if (words.Length == 2 && words[0] == "press")
        {
            if (!SceneManager.Press(words[1]))
            {
                output.WriteLine("no active button or toggle named " + words[1]);
            }
        }
        else if (words.Length == 1 && words[0] == "show")
        {
            foreach (GameObject root in SceneManager.GetRootGameObjects())
            {
                Show(root.transform, "", output);
            }
        }
        else if (words.Length > 0)
        {
            output.WriteLine("commands: frames N | click X Y | press NAME | show");
        }
    }

    static void Show(Transform transform, string parentPath, TextWriter output)
    {
        GameObject gameObject = transform.gameObject;
        if (!gameObject.activeSelf)
        {
            return;
        }
        string path = parentPath + gameObject.name;
        string line = path + " " + transform.position;
        Text text = gameObject.GetComponent<Text>();
        TextMesh textMesh = gameObject.GetComponent<TextMesh>();
        Button button = gameObject.GetComponent<Button>();
        Toggle toggle = gameObject.GetComponent<Toggle>();
        Animator animator = gameObject.GetComponent<Animator>();
        line += text != null ? " text=\"" + text.text + "\"" : "";
        line += textMesh != null ? " text=\"" + textMesh.text + "\"" : "";
        line += button != null ? " interactable=" + button.interactable : "";
        line += toggle != null ? " isOn=" + toggle.isOn : "";
        line += animator?.lastTrigger != null ? " trigger=" + animator.lastTrigger : "";
        output.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), path + "/", output);
        }
    }

    public static void Main()
    {
        BuildScene("PlayerPrefs.txt");
        string command;
        while (!SceneManager.QuitRequested && (command = Console.ReadLine()) != null)
        {
            Run(command, Console.Out);
        }
    }
}
