using UnityEngine;

/// <summary>
/// A clickable heading on an old diagnosis-guide page (intro, treatment info or one treatment).
/// Clicking it, or PassDiseaseTextToObjects calling OnMouseDown, writes its instructionText into
/// the page's description text.
/// </summary>
public class DiagGuideInstructionController : MonoBehaviour
{
    public string instructionText;
    public TreatmentRoomText description;

    public void OnMouseDown()
    {
        description.message = instructionText;
        description.Intro();
    }
}
