/*
 * Shows the demo's closing message through the AutoType component on the same object, then loads
 * the Main Menu scene once typing has finished and Enter is pressed.
 */
using UnityEngine;

public class DemoEnd : MonoBehaviour
{
    void Start()
    {
        GetComponent<AutoType>().message = "Congratulations, you finished the demo. " +
			                                "\n\nFollow development at www.gamestudio.example" +
			                                "\n\nor on twitter: @gamestudio_example" +
			                                "\n\nLogging off. Press enter to return to menu." +
			                                "\n\nGoodbye.";
        GetComponent<AutoType>().StartTyping();
    }

    void Update()
    {
        if (GetComponent<AutoType>().finishedMessage && Input.GetKeyDown(KeyCode.Return))
        {
			Application.LoadLevel("Main Menu");
        }
    }
}
