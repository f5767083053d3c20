/*
 * Keeps the best score, loaded through PlayerPrefsModule and shown on the menu. RegisterNewScore
 * compares a finished round's score with it. A strictly higher score shows the new-record popups,
 * is saved and refreshes the menu. An equal or lower score only shows the plain score popup and
 * leaves the stored best unchanged.
 */
using UnityEngine;

public class ScoreHandler : BaseNonMonoBehaviourObject{
    public int Score;
    public ScoreHandler() {
        
    }

    public void LoadScore() {
        Score=PlayerPrefsModule.LoadHighestScore();
        UpdateScoreValueOnUI();

    }

    public void RegisterNewScore(int _score) {

        if (_score > Score) {

            UISystem.PopupsUI.ShowNewHighScoreAnimation();
            UISystem.PopupsUI.ShowNewHighScoreValue(_score);

            Score = _score;
            PlayerPrefsModule.SaveHighestScore(Score);
            UpdateScoreValueOnUI();
        }else {
            UISystem.PopupsUI.ShowScore(_score);
        }

    }

    public void UpdateScoreValueOnUI() {
        UISystem.GameMenuUI.SetHighestScore(Score);
    }

    
}
