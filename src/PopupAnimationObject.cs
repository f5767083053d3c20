/*
 * Shows a given text and plays animations through Animator triggers. It starts hidden, and its
 * callers show or hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupAnimationObject : MonoBehaviour 
{
	Animator animator;
	public Text text;
	 public void SetText(string _text)
	{
		text.text = _text;
	}
    public void PlayAnimation(string animationTriggerName)
    {
		animator.SetTrigger(animationTriggerName);
    }
    public void Activate()
    {
		this.gameObject.SetActive(true);
    }
    public void Deactivate()
    {
		this.gameObject.SetActive(false);
    }
  void Awake()
  {
	  animator = GetComponent<Animator>();
  }
  void Start()
  {
	  // Awake has already cached the animator, so hiding here does not stop later triggers from
	  // working.
	  Deactivate();
  }
}
