/*
 * Clicking this text moves a shared highlighter bar to it, resets every listed text to the "from"
 * colour and gives this one the "to" colour; SetInitialView does the same without a click.
 */
using UnityEngine;

public class HighLightText : MonoBehaviour
{

    public GameObject highlighter;
    public TextMesh[] textToHighLight;
    public Color from;
    public Color to;

    void OnMouseDown()
    {
        // Keeps the highlighter's x and z and sets y to this text's y minus half its rendered
        // height, lining the bar up with the bottom of the text.
        highlighter.transform.localPosition = new Vector3(highlighter.transform.localPosition.x, transform.localPosition.y - GetComponent<MeshRenderer>().renderer.bounds.extents.y, highlighter.transform.localPosition.z);
        foreach (TextMesh item in textToHighLight)
        {
            item.color = from;
        }
        GetComponent<TextMesh>().color = to;
    }

    public void SetInitialView()
    {
        highlighter.transform.localPosition = new Vector3(highlighter.transform.localPosition.x, transform.localPosition.y - GetComponent<MeshRenderer>().renderer.bounds.extents.y, highlighter.transform.localPosition.z);
        foreach (TextMesh item in textToHighLight)
        {
            item.color = from;
        }
        GetComponent<TextMesh>().color = to;
        
    }

}
