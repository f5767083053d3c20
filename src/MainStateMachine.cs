/*
 * Switches the game between main menu, game menu and play mode, hiding the previous UI screen and
 * showing the new one on each switch. A multicast delegate holds the per-frame work, and
 * PreformCycle runs it in subscription order. InitialSetup runs first: it enters the game menu and
 * subscribes player behaviour, timers and camera. After that, TogglePlaymode adds gameplay to the
 * delegate and ToggleGameMenu removes it. Each toggle returns early if the game is already in its
 * target state, so gameplay is never subscribed twice.
 */
using UnityEngine;

public class MainStateMachine : BaseNonMonoBehaviourObject
{
    public UIInstance ActiveUI;
    public GameState GameState;
    public delegate void MainGameCycle();
    /// <summary>
    /// Null until the first subscription, which is why PreformCycle checks it before invoking.
    /// </summary>
    MainGameCycle mainGameCycle;
    public PlaygroundUI PlaygroundUI { get {return UISystem.PlaygroundUI;}}
    public MainMenuUI MainMenuUI { get {return UISystem.MainMenuUI;}}
    public GameMenuUI GameMenuUI { get {return UISystem.GameMenuUI;}}

    public void PreformCycle()
    {
        if(mainGameCycle != null)
        {
            mainGameCycle();
            // This runs after the cycle, so in the game menu the player is forced back to menu
            // movement whatever the handlers set.
            if(GameState == GameState.GameMenu)
            {
                PlaygroundInstance.Player.PlayerState = PlayerState.menuMovement;
            }
        }
    }

    public void TogglePlaymode()
    {
        if(GameState != GameState.Playmode)
        {
            CameraController.SwitchToPlaymode();
            
            GameState = GameState.Playmode;
            if(ActiveUI != null)
            {
                ActiveUI.Hide();
            }
            ActiveUI = PlaygroundUI;
            ActiveUI.Show();
            mainGameCycle += PlaygroundInstance.PreformGameplay;
            PlaygroundInstance.Player.SetStartPosition();
            PlaygroundInstance.Player.ToggleToFreeBehaviour();
            PlaygroundInstance.LaunchRound();

        }
    }

    public void ToggleGameMenu()
    {
        if(GameState != GameState.GameMenu)
        {
            PlaygroundInstance.Player.ToggleToMenuBehaviour();
            PlaygroundInstance.RestartLevel();
            CameraController.SwitchToMenuMode();
            GameState = GameState.GameMenu;
            if(ActiveUI != null)
            {
                ActiveUI.Hide();
            }
            ActiveUI = GameMenuUI;
            ActiveUI.Show();
            // Removing a handler that is not subscribed leaves the delegate unchanged.
            mainGameCycle -= PlaygroundInstance.PreformGameplay;

        }
    }

    public void ToggleMainMenu()
    {
        if(GameState != GameState.MainMenu)
        {
            GameState = GameState.MainMenu;
            if(ActiveUI != null){
                ActiveUI.Hide();
            }
            ActiveUI = MainMenuUI;
            ActiveUI.Show();
        }
    }

    public void InitialSetup()
    {
        
        ToggleGameMenu();
        PlaygroundInstance.Player.ToggleToMenuBehaviour();
        CameraController.SwitchToMenuMode();
        mainGameCycle += PlaygroundInstance.Player.PreformBehaviour;
        // Subscription order is call order: player, then timers, then camera, then gameplay once
        // play mode adds it.
        mainGameCycle += TimingManager.ProcessTimers;
        mainGameCycle += CameraController.PreformBehaviour;
        ScoreHandler.LoadScore();
    }

    public void ExitGame()
    {
        if(GameState == GameState.MainMenu)
        {
            MainController.Instance.QuitGame();
        }
    }
}
