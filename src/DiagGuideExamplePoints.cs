using UnityEngine;

/// <summary>
/// The old guide's example graph points: Animate shows them one at a time. ShowDiseaseInfo calls
/// Animate on the first graph-point object and Reset on every one, so each carries this component;
/// the first lists the points in steps.
/// </summary>
public class DiagGuideExamplePoints : ExampleSequence
{
    public void Animate()
    {
        Begin();
    }
}
