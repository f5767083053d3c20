/*
 * Plays one-shot popups: each method activates a PopupAnimationObject, sets its text when a number
 * is shown, and plays a named animation on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupsUI : UIInstance
{
    public PopupAnimationObject Flash;
    public PopupAnimationObject JumpHint;
    public PopupAnimationObject SkillHint;
    public PopupAnimationObject ScoreText;
    public PopupAnimationObject NewHighScoreText;
    public PopupAnimationObject NewHighScoreValue;
    
    
    public void AnimateFlash()
    {
        Flash.Activate();
        Flash.PlayAnimation("FLASH");
    }

    public void ShowScore(int scoreValue)
    {
        ScoreText.Activate();
        // Concatenating the int with string.Empty turns it into decimal text, so 42 shows as 42.
        ScoreText.SetText(string.Empty + scoreValue);
        ScoreText.PlayAnimation("UDS");
    }

    public void ShowNewHighScoreAnimation()
    {
        NewHighScoreText.Activate();
        NewHighScoreText.PlayAnimation("DUS");
    }

    public void ShowNewHighScoreValue(int scoreValue)
    {
        NewHighScoreValue.Activate();
        NewHighScoreValue.SetText(string.Empty + scoreValue);
        NewHighScoreValue.PlayAnimation("UDS");
    }
    
    
    public void ShowJumpHint()
    {
        JumpHint.Activate();
        JumpHint.PlayAnimation("LLL");
    }

    public void ShowSkillHint()
    {
        SkillHint.Activate();
        SkillHint.PlayAnimation("RRL");
    }

    /// <summary>
    /// The override adds nothing beyond UIInstance's own Setup.
    /// </summary>
    internal override void Setup()
    {
        base.Setup();
    }
}
