/*
 * Runs a timed kick-aiming interaction between the player and a wall. BeginInteraction stores the
 * wall, starts the timer, derives the angle range, sets up the angle calculator, shows the kick
 * pointer and slows time. PreformBehaviour is then called repeatedly: it sweeps the pointer angle
 * by the timer's percentage progress and fires a kick on a click. FinishInteraction hides the
 * pointer, tells the player the interaction is over and restores time scale to 1, whether reached
 * by timeout or after the kick.
 */
using UnityEngine;

public class InteractionController : BaseNonMonoBehaviourObject
{
    KickPointer _kickPointer;

    Wall _wallThatPlayerInteractsWith;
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

    public void PreformBehaviour() {

        interactionTimer.UpdateTimer();

        // The timeout is checked before the pointer moves, so an expired interaction ends without
        // a final pointer update or kick.
        if (interactionTimer.CheckIfInteractionTimeFinished()) {
            FinishInteraction();
            return;
        }

        _kickPointer.SetPosition(PlaygroundInstance.Player.transform.position);

        float angle = CalculateKickPointerAngle();
        _kickPointer.SetAngle(angle);

        if (PlaygroundInstance.InputAnswer.isClicked) {
            // The kick direction is read after this call has set the pointer angle, so it matches
            // the angle shown this step.
            PlaygroundInstance.Player.LaunchKick(_kickPointer.GetPointerVector());
            FinishInteraction();
        }
    }

    public void BeginInteraction(Wall _wall) {
        _wallThatPlayerInteractsWith = _wall;

        interactionTimer.StartInteractionTimer();

        CalculateInteractionParameters();

        _kickPointer.Activate();
        // Time.timeScale is global, so the whole game runs at 80% speed until FinishInteraction
        // sets it back to 1.
        Time.timeScale = 0.8f;
    }

    public void FinishInteraction() {
        _kickPointer.Deactivate();
        PlaygroundInstance.Player.FinishInteraction();
        Time.timeScale = 1f;
    }

    private void CalculateInteractionParameters() {
        // The range has to be computed first because the vector calculator takes it as input for
        // the new interaction.
        _angleRange = angleRangeCalculator.GetAngleRangeForGivenWallParameters(_wallThatPlayerInteractsWith);
        interactionVectorAngleCalculator.SetupValuesForNewInteraction(_wallThatPlayerInteractsWith,_angleRange);
    }

    private float CalculateKickPointerAngle() {
        float interactionTimeStep = interactionTimer.GetInteractionTimeStepInPercentage();
        return interactionVectorAngleCalculator.GetAngleRelativeToGivenTimeStep(interactionTimeStep);
    }
    
}
