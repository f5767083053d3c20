/*
 * Drives the player through a state machine. PreformBehaviour, called each cycle, updates the
 * point manager, runs the wall interaction when InteractionState is on, and then dispatches on
 * PlayerState to skill movement or menu orbiting. Physics callbacks feed it: touching a Point
 * trigger may collect the point, hitting a Diamond pushes the player away, and hitting the Floor
 * while free launches a new random start kick. Caught points both strengthen ordinary kicks and
 * pay for aimed skill jumps toward a click position. Setup relies on the rb field that Awake
 * fills.
 */
using UnityEngine;

public enum PlayerState
{
    menuMovement,
    free,
    interaction,
    preformingSkill
}

public enum InteractionState
{
    off,
    on
}

public class Player : BaseMonobehaviourObject
{
    public PlayerGraphics PlayerGraphics;
    public InteractionState InteractionState;
    public PlayerState PlayerState;
    /// <summary>
    /// Base kick strength; LaunchKick adds 10 for every caught point before scaling the kick
    /// vector.
    /// </summary>
    public float KickForce;
    public float SkillKickMultiplier;
    public float DiamondCollisionKickForce;
    /// <summary>
    /// RGBA components in the 0 to 1 range, read by index 0 to 3 in PlayParticleSystem.
    /// </summary>
    public float[] ParticlesColorBox;
    public float[] ParticlesColorBase;
    public float[] ParticlesColorSkill;
    public Vector3 MenuMovementCenterPosition;

    public Vector3 PlayerStartPosition;
    private ParticleSystem particleSystem;
    
    private Rigidbody2D rb;
    private Animator graphicsAnimator;
    private InteractionController interactionController;
    private SkillMovementController skillMovementController;
    private PointManager PointManager;
    /// <summary>
    /// Ranges for the random start kick; the y force is always 2 because its bounds match.
    /// </summary>
    private float xMaxForceVector = 5f;
    private float xMinForceVector = 4f;
    private float yMaxForce = 2f;
    private float yMinForce = 2f;
    private float minForceMultiplier = 2f;
    private float maxForceMultiplier = 3f;
    /// <summary>
    /// StartRound sets this true and the first skill hint clears it, so the hint shows at most once
    /// per round.
    /// </summary>
    private bool hintNotShown;
    
    public void PreformBehaviour()
    {
        PointManager.PreformBehaviour();
        if (InteractionState == InteractionState.on)
        {
            PreformInteractionBehaviour();
        }

        if (PlayerState == PlayerState.free)
        {
            PreformFreeStateBehaviour();
        }
        else if (PlayerState == PlayerState.preformingSkill)
        {
            PreformSkilledMovementBehaviour();
        }
        else if (PlayerState == PlayerState.menuMovement)
        {
            PreformMenuMovement();
        }
    }

    public void BeginInteractionWithWall(Wall _Wall)
    {
        if (PlayerState == PlayerState.free)
        {
            InteractionState = InteractionState.on;
            interactionController.BeginInteraction(_Wall);
        }
    }

    public void LaunchKick(Vector2 _kickVector)
    {
        particleSystem.Play();
        // With KickForce 100 and 3 caught points the vector is scaled by 130, so (4, 2) becomes
        // (520, 260).
        _kickVector *= KickForce + 10f * PointManager.GetCatchedPointsCount();
        rb.AddForce(_kickVector);
        PlayParticleSystem(ParticlesColorBase);

    }

    public void TrySkillJump(InputAnswer _inputAnswer)
    {
        // The skill kick reads the point count before RemovePoint, so it uses the full count.
        if (PlayerState == PlayerState.free && PointManager.GetCatchedPointsCount() > 0)
        {
            LaunchSkillKick(_inputAnswer);
            PointManager.RemovePoint();
        }
    }

    void LaunchSkillKick(InputAnswer _inputAnswer)
    {
        Vector2 kickVector = new Vector2();

        // The offset to the click is not normalized, so farther clicks push harder: offset (3, 4),
        // SkillKickMultiplier 50 and 2 points give a force of (300, 400).
        kickVector.x = _inputAnswer.ClickPosition.x - transform.position.x;
        kickVector.y = _inputAnswer.ClickPosition.y - transform.position.y;
        rb.AddForce(kickVector * SkillKickMultiplier * PointManager.GetCatchedPointsCount());
        PlayParticleSystem(ParticlesColorSkill);

        PlayerGraphics.PlayKickSkillAnimation();
    }

    public void FinishInteraction()
    {
        PlayerState = PlayerState.free;
        InteractionState = InteractionState.off;
    }

    public void FinishSkillMovement()
    {
        graphicsAnimator.Play("IDLE");
        PlayerState = PlayerState.free;

    }

    void PreformInteractionBehaviour()
    {
        interactionController.PreformBehaviour();
    }

    void PreformSkilledMovementBehaviour()
    {
        skillMovementController.PreformBehaviour();
    }

    void PreformMenuMovement()
    {
        // The rigidbody sleeps so physics does not move the body away from the position set below
        // each cycle.
        rb.Sleep();
        float geometricTimerTime = PointManager.FollowGeometricSystem._cycleTimer.GetCurrentCycleTime();
        // Each curve value is doubled and added to the center, so values 0.5, -0.25 and 0 place
        // the player at center plus (1, -0.5, 0).
        float coordinateX = PointManager.FollowGeometricSystem.xPhasePattern1.Evaluate(geometricTimerTime) * 2f;
        float coordinateY = PointManager.FollowGeometricSystem.yPhasePattern1.Evaluate(geometricTimerTime) * 2f;
        float coordinateZ = PointManager.FollowGeometricSystem.zPhasePattern1.Evaluate(geometricTimerTime) * 2f;
        transform.position = new Vector3(coordinateX + MenuMovementCenterPosition.x, coordinateY + MenuMovementCenterPosition.y, coordinateZ + MenuMovementCenterPosition.z);
    }

    void PreformFreeStateBehaviour()
    {

    }

    public void ToggleToFreeBehaviour()
    {
        // Play mode sets the orbit multiplier to 5, against 8 in the menu, and hides the geometric
        // points.
        PointManager.FollowGeometricSystem.OrbitationDistanceMultiplier = 5f;
        rb.WakeUp();
        PointManager.FollowGeometricSystem.SetGeometricPointsVisibility(false);
        PlayerState = PlayerState.free;
    }

    public void ToggleToMenuBehaviour()
    {
        PointManager.EmptyPointsCarrier();
        PointManager.FollowGeometricSystem.OrbitationDistanceMultiplier = 8f;
        rb.Sleep();
        PointManager.FollowGeometricSystem.SetGeometricPointsVisibility(true);
        transform.position = MenuMovementCenterPosition;
        PlayerState = PlayerState.menuMovement;
    }

    public void PreformStartKick()
    {
        int randomX = Random.Range(0, 2);
        // Random.Range with int bounds excludes the maximum, so randomX is 0 or 1, choosing a left
        // or right kick.
        float xForceVector;
        if (randomX == 0)
        {
            xForceVector = Random.Range(-1f * xMinForceVector, -1f * xMaxForceVector);
        }
        else
        {
            xForceVector = Random.Range(xMinForceVector, xMaxForceVector);

        }

        float yForce = Random.Range(yMinForce, yMaxForce);
        Vector2 kickValues = new Vector2(xForceVector, yForce);
        float multiplier = Random.Range(minForceMultiplier, maxForceMultiplier);
        // A right kick with x 4.5 and multiplier 2.5 gives (11.25, 5) before LaunchKick scales it
        // again.
        kickValues *= multiplier;
        LaunchKick(kickValues);

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Point")
        {
            // The hint fires on the first Point contact of a round, even when the point cannot be
            // collected.
            if (PlaygroundInstance.Hints && hintNotShown)
            {
                UISystem.PopupsUI.ShowSkillHint();
                hintNotShown = false;
            }
            if (PointManager.CheckIfAbleToCollectPoint())
            {
                Point _point = collision.gameObject.GetComponent<Point>();
                PlaygroundInstance.ObjectSpawnController.RemovePointFromOutOfRangeRemovalIterationQueue(_point);
                PointManager.AddPoint(_point);
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "Diamond")
        { 
            // The push points from the diamond's center to the player's and is not normalized, so
            // it grows with the distance between centers.
            Vector2 direction = transform.position - collision.transform.position;
            rb.AddForce(direction * DiamondCollisionKickForce);
            PlayParticleSystem(ParticlesColorBox);
            PlayerGraphics.PlayKickBoxAnimation();
        }
        else if (collision.gameObject.tag == "Floor")
        {
            // Floor contact restarts the bounce only in the free state.
            if (PlayerState == PlayerState.free)
            {
                PreformStartKick();
            }
        }
    }

    void PlayParticleSystem(float[] color)
    {
        ParticleSystem.MainModule mainModule = particleSystem.main;
        ParticleSystem.TrailModule trailModule = particleSystem.trails;
        // One color sets the particle start, trail and trail lifetime colors before the system
        // plays.
        mainModule.startColor = new Color(color[0], color[1], color[2], color[3]);
        trailModule.colorOverTrail = new Color(color[0], color[1], color[2], color[3]);
        trailModule.colorOverLifetime = new Color(color[0], color[1], color[2], color[3]);
        particleSystem.Play();
    }

    public void SetStartPosition()
    {
        transform.position = PlayerStartPosition;
    }

    public void StartRound()
    {
        hintNotShown = true;
        InteractionState = InteractionState.off;
        PreformStartKick();
    }

    public void Setup(KickPointer _kickPointer)
    {
        // This must run after Awake, since rb is only assigned there.
        interactionController = new InteractionController(_kickPointer);
        skillMovementController = new SkillMovementController(rb);
    }

    public void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        graphicsAnimator = GetComponentInChildren<Animator>(true);
        PointManager = new PointManager(this);
        particleSystem = GetComponent<ParticleSystem>();

    }
}
