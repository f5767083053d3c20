/*
 * Saves and loads a single best score in PlayerPrefs; loading returns 0 if none is stored.
 */
using UnityEngine;
    public class PlayerPrefsModule {
    public void SaveHighestScore(int score)
    {
        PlayerPrefs.SetInt("HighestScore", score);
        PlayerPrefs.Save();
    }
    public int LoadHighestScore()
    {
       return PlayerPrefs.GetInt("HighestScore");
    }
}
