/*
 * Finds each UI screen among its children on Awake, including inactive ones, so the fields are
 * filled even for screens that start hidden.
 */
using UnityEngine;

public class UISystem : MonoBehaviour
{
    public MainMenuUI MainMenuUI;
    public GameMenuUI GameMenuUI;
    public PlaygroundUI PlaygroundUI;
    public PopupsUI PopupsUI;


    private void Awake()
    {
        MainMenuUI = GetComponentInChildren<MainMenuUI>(true);
        GameMenuUI = GetComponentInChildren<GameMenuUI>(true);
        PlaygroundUI = GetComponentInChildren<PlaygroundUI>(true);
        PopupsUI = GetComponentInChildren<PopupsUI>(true);
    }
}
