using UnityEngine;

/// <summary>
/// The HIV example scan over the guide's FSC squares; it plays like the GU example, with its own
/// steps.
/// </summary>
public class FSCDiagGuideExHIV : FSCdiagGuideExample {
}
