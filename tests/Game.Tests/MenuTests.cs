/*
 * Checks the menu screens from start-up. Each test builds a fresh scene through Play with a chosen
 * PlayerPrefs text. It then drives the scene with typed commands, such as button presses and frame
 * runs, or with direct calls on the state machine. Finally it asserts the game state, the active
 * UI, which objects are visible, which buttons are interactable, and the quit flag that
 * SceneManager reports. The last test relies on Play.Restart reusing the prefs file that the
 * previous run wrote.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheGameMenuWithTheStoredScoreWallsAndTheOrbitingBall()
    {
        // The prefs text becomes the file's whole content before the scene is built, and a stored
        // HighestScore of 42 must come back as the menu text "42".
        MainController game = Play.Start("HighestScore=42\n");
        GameMenuUI gameMenu = game.UISystem.GameMenuUI;
        Player player = game.PlaygroundInstance.Player;

        Assert.Equal(GameState.GameMenu, game.MainStateMachine.GameState);
        Assert.Same(gameMenu, game.MainStateMachine.ActiveUI);
        Assert.True(gameMenu.gameObject.activeInHierarchy);
        Assert.Equal("42", gameMenu.HighestScore.text);
        Assert.Contains(game.PlaygroundInstance.WallBuildController.Walls, wall => wall.WallSide == WallSide.LeftWall && wall.gameObject.activeInHierarchy);
        Assert.Contains(game.PlaygroundInstance.WallBuildController.Walls, wall => wall.WallSide == WallSide.RightWall && wall.gameObject.activeInHierarchy);
        Assert.Equal(CamState.menumode, game.CameraController.CamState);
        Assert.NotNull(player.GetComponentInChildren<GeometricPoint>(false));

        Vector3 before = player.transform.position;
        Vector3 cameraBefore = Camera.main.transform.position;
        // At the timeScale of 1 that Reset sets, 90 frames are 1.5 s of game time.
        Play.Type("frames 90");
        Vector3 offset = player.transform.position - player.MenuMovementCenterPosition;

        Assert.NotEqual(before, player.transform.position);
        // The squared distance from the orbit centre, in x and y only, must not pass 4.01, so the
        // ball stays within a radius of about 2.0025.
        Assert.True(offset.x * offset.x + offset.y * offset.y <= 4.01f);
        Assert.NotEqual(cameraBefore, Camera.main.transform.position);
    }

    [Fact]
    public void HintsTogglePressFlipsWhatGetHintsBoolReads()
    {
        MainController game = Play.Start();
        bool hints = game.UISystem.GameMenuUI.GetHintsBool();

        Play.Type("press HintsToggle");

        Assert.Equal(!hints, game.UISystem.GameMenuUI.GetHintsBool());
    }

    [Fact]
    public void ExitWindowLocksTheMenuUntilNoAndQuitsOnYes()
    {
        MainController game = Play.Start();
        GameMenuUI gameMenu = game.UISystem.GameMenuUI;

        // The second press goes to a button that the open exit window has made non-interactable,
        // so Button.Press calls nothing and the state stays GameMenu.
        Play.Type("press ExitWindowButton", "press StartRoundButton");

        Assert.True(gameMenu.ExitWindow.gameObject.activeInHierarchy);
        Assert.False(gameMenu.StartRoundButton.interactable);
        Assert.False(gameMenu.ExitWindowButton.interactable);
        Assert.Equal(GameState.GameMenu, game.MainStateMachine.GameState);

        // No must make both buttons interactable again without asking to quit.
        Play.Type("press NoButton");

        Assert.True(gameMenu.StartRoundButton.interactable);
        Assert.True(gameMenu.ExitWindowButton.interactable);
        Assert.False(SceneManager.QuitRequested);

        // Yes must set Application's quit flag, which SceneManager.QuitRequested reads.
        Play.Type("press ExitWindowButton", "press YesButton");

        Assert.True(SceneManager.QuitRequested);
    }

    [Fact]
    public void MainMenuStartsTheGameMenuAndExitQuitsOnlyFromTheMainMenu()
    {
        MainController game = Play.Start();

        // ToggleMainMenu is called directly, not pressed, and must send the game menu its Hide
        // trigger while the main menu becomes the active UI.
        game.MainStateMachine.ToggleMainMenu();

        Assert.Same(game.UISystem.MainMenuUI, game.MainStateMachine.ActiveUI);
        Assert.True(game.UISystem.MainMenuUI.gameObject.activeInHierarchy);
        Assert.Equal("Hide", game.UISystem.GameMenuUI.GetComponent<Animator>().lastTrigger);

        Play.Type("press StartButton");
        // ExitGame, called after StartButton has returned to the game menu, must leave the quit
        // flag unset.
        game.MainStateMachine.ExitGame();

        Assert.Equal(GameState.GameMenu, game.MainStateMachine.GameState);
        Assert.False(SceneManager.QuitRequested);

        game.MainStateMachine.ToggleMainMenu();
        Play.Type("press ExitButton");

        Assert.True(SceneManager.QuitRequested);
    }

    [Fact]
    public void HighScoreSavedInOneRunIsShownInTheNext()
    {
        // RegisterNewScore must write 77 into the prefs file, because Restart does not rewrite
        // that file and the next scene reads only it.
        Play.Start().ScoreHandler.RegisterNewScore(77);

        MainController next = Play.Restart();

        Assert.Equal("77", next.UISystem.GameMenuUI.HighestScore.text);
    }
}
