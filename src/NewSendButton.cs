/*
 * Click handler that takes the current message from NewAllowPlayerInput and passes it straight
 * back to its EnterMessage.
 */
using UnityEngine;

public class NewSendButton : MonoBehaviour {

	public NewAllowPlayerInput playerInput;

	public void OnClick () {
		playerInput.EnterMessage (playerInput.GetMessage ());
    }
}
