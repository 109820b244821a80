/*
 * Shows this object's UI Image as the priority or the normal sprite and turns priorityImage on or
 * off to match, so a sender can be marked as priority or not.
 */
using UnityEngine;

public class DisplaySenderButton : MonoBehaviour
{
    public Sprite priority;
    public Sprite normal;
    public GameObject priorityImage;


    void Start()
    {
        
    }

    public void DisplayPriority()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = priority;
        priorityImage.SetActive(true);
    }

    public void DisplayNormal()
    {
        gameObject.GetComponent<UnityEngine.UI.Image>().sprite = normal;
        priorityImage.SetActive(false);
    }


}
