// Stand-in for the VectorGrid component (vendor unidentified), written from the game's calls
// (VectorGridBuild). Not the library's code. Global, like the game's use of it.
using UnityEngine;

/// <summary>
/// A grid of m_GridWidth x m_GridHeight cells. InitGrid builds it from the current size; nothing is
/// drawn here.
/// </summary>
public class VectorGrid : MonoBehaviour
{
    public int m_GridWidth;
    public int m_GridHeight;

    public void InitGrid()
    {
    }
}
