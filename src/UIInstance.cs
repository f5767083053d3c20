/*
 * Base for screens. Show switches the object on, Hide only fires the animator's Hide trigger, and
 * Deactivate switches it off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class UIInstance : BaseMonobehaviourObject
{
    Animator animator;

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }
    public virtual void Hide()
    {
        animator.SetTrigger("Hide");
    }

    public virtual void Deactivate()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Overrides must call base, or the animator stays unset and Hide fails.
    /// </summary>
    internal virtual void Setup()
    {
        animator = GetComponent<Animator>();
    }

    void Awake()
    {
        Setup();
    }
}
