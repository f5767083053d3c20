/*
 * Holds the current skill movement mode for a 2D rigidbody and each frame dispatches to the glide
 * or dash routine for that mode. LaunchGlide and LaunchDash store their target and set the mode.
 * BrakeSkillBehaviour switches the mode off, after which PreformBehaviour calls neither routine.
 */
using UnityEngine;
public class SkillMovementController : BaseNonMonoBehaviourObject {
    private MovementType movementType;
   
    private Rigidbody2D rb;
    private WallSide dashWallSide;
    private Vector2 forceDestination;

    public SkillMovementController(Rigidbody2D _rb)
    {
        rb = _rb;
    }

    public void PreformBehaviour()
    {
        if (movementType == MovementType.glide)
        {
            PreformGlide();
        }
        else if (movementType == MovementType.walldash)
        {
            PreformDash();
        }
    }

    public void BrakeSkillBehaviour()
    {
        movementType = MovementType.off;
    }
    public void LaunchGlide(Vector2 _glideDestination)
    {    
        forceDestination = _glideDestination;
        movementType = MovementType.glide;     
    }
    public void LaunchDash(WallSide _wallside)
    {
        dashWallSide = _wallside;
        movementType = MovementType.walldash;
    }


    private void PreformGlide()
    {

    }
    private void PreformDash()
    {

    }

}
