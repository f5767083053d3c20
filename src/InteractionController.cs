using UnityEngine;

public class InteractionController : BaseNonMonoBehaviourObject
{
    KickPointer _kickPointer;

    Wall _wallThatPlyerInteractWith;
    AngleRange _angleRange;

    InteractionTimer interactionTimer;
    InteractionVectorCalculator interactionVectorAngleCalculator;
    AngleRangeCalculator angleRangeCalculator;

    public InteractionController(KickPointer _kickPointer) {
        this._kickPointer = _kickPointer;

        angleRangeCalculator = new AngleRangeCalculator();
        interactionTimer = new InteractionTimer();
        interactionVectorAngleCalculator = new InteractionVectorCalculator();
    }

    public void PrefromBehaviour() {

        interactionTimer.UpdateTimer();

        if (interactionTimer.CheckIfInteractionTimeFinished()) {
            FinishInteraction();
            return;
        }

        _kickPointer.SetPosition(PlaygroundInstance.Player.transform.position);

        float angle = CalculateKickPoiterAngle();
        _kickPointer.SetAngle(angle);

        if (PlaygroundInstance.InputAnswer.isClcked) {
            PlaygroundInstance.Player.LaunchKick(_kickPointer.GetPointerVector());
            FinishInteraction();
        }
    }

    public void BeginInteraction(Wall _wall) {
        _wallThatPlyerInteractWith = _wall;

        interactionTimer.StartInteractionTimer();

        CalculateInteractionParameters();

        _kickPointer.Activate();
        Time.timeScale = 0.8f;
    }

    public void FinishInteraction() {
        _kickPointer.Deactivate();
        PlaygroundInstance.Player.FinishInteraction();
        Time.timeScale = 1f;
    }

    private void CalculateInteractionParameters() {
        _angleRange = angleRangeCalculator.GetAngleRangeForGivenWallParameters(_wallThatPlyerInteractWith);
        interactionVectorAngleCalculator.SetupValuesForNewInteraction(_wallThatPlyerInteractWith,_angleRange);
    }

    private float CalculateKickPoiterAngle() {
        float interactionTimeStep = interactionTimer.GetInteractionTimeStepInPercentage();
        float angle = interactionVectorAngleCalculator.GetAngleRelativeToGivenTimeStep(interactionTimeStep);
        return angle;
    }
    
}
