/*
 * Game menu screen. The start button enters play mode through GameStateMachine, and GetHintsBool
 * reads the hints toggle. The exit confirmation window disables the start and exit buttons while
 * it is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenuUI : UIInstance
{
    public Toggle _toggle;
    public Text HighestScore;
    public Button StartRoundButton;
    public Button ExitWindowButton;
    public ExitWindow ExitWindow;

    public bool GetHintsBool()
    {
        if(_toggle.isOn)
        {
            return true;
        }
        return false;
    }

    public void OnStartRoundButtonClick()
    {
        GameStateMachine.TogglePlaymode();
    }
    

    public void EnterTryExitState()
    {
        ExitWindow.Show();
        StartRoundButton.interactable = false;
        ExitWindowButton.interactable = false;

    }

    public void ExitTryExitState()
    {
        ExitWindow.Hide();
        StartRoundButton.interactable = true;
        ExitWindowButton.interactable = true;

    }

    public void QuitGame()
    {
        MainController.QuitGame();
    }

    public void SetHighestScore(float score)
    {
        // Concatenating with string.Empty formats the float in its default form, so 1250 shows as
        // 1250 and 12.5 as 12.5.
        this.HighestScore.text = string.Empty + score;
    }
}
