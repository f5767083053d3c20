/*
 * Main menu buttons: start opens the game menu, and exit asks the state machine to quit.
 */
using UnityEngine;

public class MainMenuUI : UIInstance
{
    public void OnStartButtonClick()
    {
        GameStateMachine.ToggleGameMenu();
    }

    public void OnExitButtonClick()
    {
        GameStateMachine.ExitGame();
    }

    public void OnLeaderBoardsButtonClick()
    {
    }

    
}
