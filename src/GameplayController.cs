/*
 * Tracks player progress each frame. It ends the run when the player falls too far below the build
 * pointer, raises difficulty at stage heights and records the best height for the score. Stage
 * thresholds are read once, at construction, from the global progress module.
 * RestartGameplayModule resets the difficulty values and also runs on game over.
 */
using UnityEngine;

    public class GameplayController : BaseNonMonoBehaviourObject
    {
        public float MaxHeight;
        public int BlockSpawnRatio = 1; 
        public float buildPointerHeightIncrementValue = 0.01f;
        private int MaxBlockSpawnRatio = 4;

        private int currentStage;
        private int[] stageHeightValues;
        private float _currentPlayerPositionY;
        /// <summary>
        /// World units below the build pointer that the player may drop before the run ends. With
        /// the pointer at 500, the run ends below 435.
        /// </summary>
        float CameraSightDistance = 65;

        public GameplayController()
        {
            stageHeightValues = MainController.GlobalProgressModule.GetCurrentStagesHeightValues();
        }

        public void PreformBehaviour()
        {
            _currentPlayerPositionY = PlaygroundInstance.Player.transform.position.y;
            CheckIfGameOver();
            // The stage check reads MaxHeight before this frame's update, so a new stage is
            // noticed one frame after the height passes its threshold.
            CheckIfNextStageReached();
            UpdateMaxHeight();

        }

        public void RestartGameplayModule()
        {
            BlockSpawnRatio = 1;
            buildPointerHeightIncrementValue = 0.01f;
            MaxHeight = 0;
            currentStage = 0;
        }

        private void UpdateMaxHeight()
        {
            if (_currentPlayerPositionY > MaxHeight)
            {
                MaxHeight = _currentPlayerPositionY;
                UISystem.PlaygroundUI.UpdateScore(MaxHeight);
            }
        }
  
        private void CheckIfNextStageReached()
        {
            // Once every threshold is passed, currentStage equals the array length and no more
            // stages are checked.
            if (currentStage <= stageHeightValues.Length - 1) {
                if (MaxHeight > stageHeightValues[currentStage]) {
                    IncrementStage();
                }
            }
        }

        /// <summary>
        /// Each stage adds one to BlockSpawnRatio, up to 4, and adds 0.015 to the pointer
        /// increment. After the first stage these are 2 and 0.025.
        /// </summary>
        private void IncrementStage()
        {
            currentStage++;

            if (BlockSpawnRatio < MaxBlockSpawnRatio)
            {
                BlockSpawnRatio++;
            }

            buildPointerHeightIncrementValue += 0.015f;
        }

        private void CheckIfGameOver ()
        {
            if (_currentPlayerPositionY < PlaygroundInstance.BuildPointer.transform.position.y - CameraSightDistance) {
                GameOver();
            }
        }
        private void GameOver()
        {
            Debug.Log("GameOver");
            UISystem.PopupsUI.AnimateFlash();
            ScoreHandler.RegisterNewScore( Mathf.RoundToInt(MaxHeight));
            RestartGameplayModule();
            GameStateMachine.ToggleGameMenu();
        }

     }
