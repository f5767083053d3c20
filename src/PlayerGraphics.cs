/*
 * Plays the player's kick animations by state name, logging each one, and recolours its
 * TrailRenderer. The Animator and TrailRenderer are fetched in Awake, so every method here needs
 * Awake to have run first.
 */
using UnityEngine;

public class PlayerGraphics : MonoBehaviour
{
    public Color BaseColor;
    public Color SkillColor;
    public Color BoxColor;
    private Animator animator;
    private TrailRenderer trailRenderer;

    public void PlayKickBoxAnimation()
    {
        Debug.Log("KickBoxAnimation");
        animator.Play("KickBox");
    }

    public void PlayKickSkillAnimation()
    {
        Debug.Log("KickSKillAnimation");
        animator.Play("KickSkill");
    }

    /// <summary>
    /// Start and end get the same color, so the trail shows no gradient.
    /// </summary>
    public void SetBaseLineRendererColor()
    {
        trailRenderer.startColor = BaseColor;
        trailRenderer.endColor = BaseColor;
    }

    public void SetKickBoxAnimationColor()
    {
        trailRenderer.startColor = BoxColor;
        trailRenderer.endColor = BoxColor;
    }

    public void SetKickSkillAnimationColor()
    {
        trailRenderer.startColor = SkillColor;
        trailRenderer.endColor = SkillColor;
    }

    private void Awake()
    {
        animator = GetComponent<Animator>();
        trailRenderer = GetComponent<TrailRenderer>();
    }
}
