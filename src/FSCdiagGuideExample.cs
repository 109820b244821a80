using UnityEngine;

/// <summary>
/// The GU-cancer example scan over the guide's FSC squares: its steps are the scan's waypoints and
/// results, shown in turn after a delay.
/// </summary>
public class FSCdiagGuideExample : ExampleSequence {

	public void BeginExampleDelay() {
		Begin();
	}
}
