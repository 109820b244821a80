/*
 * Toggles a chat panel by flipping openChat and passing it to this object's Animator.
 */
using UnityEngine;

public class ChatPanelControl : MonoBehaviour {

    public bool openChat = false;

    private Animator anim;

    // Use this for initialization
    void Start () {
        anim = gameObject.GetComponent<Animator>();
    }

    public void OpenAndShutChat()
    {
        if (openChat)
        {
            openChat = false;
        }
        else
        {
            openChat = true;
        }

        // Relies on Start having cached anim first; an earlier call finds it null.
        anim.SetBool("openChat", openChat);
    }
}
