/*
 * On Start, enables the attached Animator and plays the legacy Animation component on the same
 * object; Awake only caches the Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewEndingTextScroll : MonoBehaviour
{
    Text endingText;

    private void Awake()
    {
        endingText = GetComponent<Text>();
    }

    void Start()
    {
        ScrollText();
    }

    private void ScrollText()
    {
        Animator animator = GetComponent<Animator>();
        animator.enabled = true;
        animator.animation.Play();
    }
}
