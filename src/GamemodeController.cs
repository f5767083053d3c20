/*
 * Chooses a per-mode method from GameModeState. Both mode methods have empty bodies, so a call has
 * no effect for any state, including values that fall to the default branch.
 */
using UnityEngine;

public class GamemodeController{

    public GameModeState GameModeState;

    public GamemodeController() {
    }

    public void PreformBehaviour() {

        switch (GameModeState) {

            case GameModeState.menumode:
                PreformMenuMode();
                break;

            case GameModeState.playmode:
                PreformPlaymode();
                break;

            default:
                break;

        }
    }

    public void PreformMenuMode() {
        
    }

    public void PreformPlaymode() {
     
    }

}
