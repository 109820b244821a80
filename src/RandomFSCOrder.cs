using UnityEngine;

/// <summary>
/// Marker component for the FSC scanners; TumourScans.randomFSCOrder refers to it and nothing uses
/// any member. Scene: may sit on any room object, or be left unwired.
/// </summary>
public class RandomFSCOrder : MonoBehaviour {
}
