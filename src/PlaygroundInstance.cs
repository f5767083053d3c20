/*
 * Holds the parts of the live playground and runs one gameplay step in a fixed order. The order
 * is: gameplay controller, input read, optional skill jump, object spawning, wall building and
 * removal, player, build pointer, then height marks. Build wires the parts in. CleanLevel and
 * BuildLevel reset the level and regenerate walls from the origin, and LaunchRound starts a round.
 * Walls report trigger contacts here by key, and an interaction starts only while the player's
 * InteractionState is off.
 */
using UnityEngine;

public class PlaygroundInstance : BaseMonobehaviourObject
{
    public bool Hints;
    public WallController WallBuildController;

    public Player Player;
    public BuildPointer BuildPointer;
    public ObjectSpawnController ObjectSpawnController;
    public InputAnswer InputAnswer;

    public GameplayController GameplayController;
    public HeightMarksController HeightMarksController;

    public float CameraSightDistance=60;

    public void PreformGameplay() {

        GameplayController.PreformBehaviour();
        InputModule.ReadInput();
        // The field is refreshed every step right after ReadInput. The player's behaviour later in
        // the same step, including the interaction's click check, reads this step's input from it.
        InputAnswer= InputModule.GetInputAnswer();

        if (InputAnswer.isDoubleClicked) {
            Player.TrySkillJump(InputAnswer);
        }

        ObjectSpawnController.PreformBehaviour();
        // The wall controller reads the build pointer's position before
        // PreformBuildPointerBehaviour moves it, so walls react to the pointer height from the
        // previous step.
        WallBuildController.PreformBehaviour();
        PreformPlayerBehaviour();
        PreformBuildPointerBehaviour();
        HeightMarksController.PreformBehaviour();
    }

    public void InteractionBegunWithWall(int _wallKey) {

        // FindWallWithKey returns the first wall when no key matches, so an unknown key still
        // yields a wall.
        Wall wallInteractedWith = WallBuildController.FindWallWithKey(_wallKey);

        if (Player.InteractionState ==InteractionState.off) {
            Player.BeginInteractionWithWall(wallInteractedWith);
        }
        else {
            Debug.Log("Player Is already Preforming other interaction");
        }
        
    }

    private void PreformPlayerBehaviour() {
        Player.PreformBehaviour();
    }

    public void PreformBuildPointerBehaviour() {
        Vector3 BuildPointerPosition = BuildPointer.transform.position;
        if (BuildPointerPosition.y < Player.transform.position.y) {
            // If the pointer is below the player, it snaps up to the player's height at x = 0,
            // with the Vector2 becoming z = 0. Otherwise it rises by the gameplay controller's
            // increment. Either way, the pointer is not left below the player after this call.
            BuildPointer.transform.position=new Vector2(0, Player.transform.position.y);
        }else { 
            BuildPointer.IncrementHeight(GameplayController.buildPointerHeightIncrementValue);
        }
    }


    public void RestartLevel() {
        CleanLevel();
        BuildLevel();
    }

    public void CleanLevel() {
        HeightMarksController.Restart();
        WallBuildController.RestartController();
        ObjectSpawnController.RemoveAllObjects();
    }

    public void BuildLevel() {

        BuildPointer.SetPosition(new Vector3(0, 0, 0));
        ObjectSpawnController.SetPosition(new Vector3(0, 0, 0));
        WallBuildController.BuildInitialWalls();
        PreformBuildPointerBehaviour();

        // Each wall step adds at most one wall, right side first, so these 40 runs add up to 40
        // walls above the origin before play starts. Each run may also spawn an object and remove
        // walls that are out of range.
        for (int i = 0; i < 40; i++) {
            WallBuildController.PreformBehaviour();
        }
    }

    public void LaunchRound() {
        // The hint popup appears only when the menu's hints setting is on.
        Hints = UISystem.GameMenuUI.GetHintsBool();
        if (Hints) {
            UISystem.PopupsUI.ShowJumpHint();
        }



        Player.StartRound();
        GameplayController.RestartGameplayModule();
    }

    public void Build(GameplayController _gameplayController,Player _player,ObjectSpawnController _objectSpawner,BuildPointer _buildPointer,WallController _wallBuildController, HeightMarksController _heightMarksController) {
        Player = _player;
        BuildPointer = _buildPointer;
        WallBuildController = _wallBuildController;
        ObjectSpawnController = _objectSpawner;
        GameplayController = _gameplayController;
        HeightMarksController = _heightMarksController;

    }
}
