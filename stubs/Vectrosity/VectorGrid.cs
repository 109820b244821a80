// Stand-in for the VectorGrid component (vendor unidentified), written from the game's calls
// (VectorGridBuild). Not the library's code. Global, like the game's use of it.
using UnityEngine;

/// <summary>
/// A grid of m_GridWidth x m_GridHeight cells. InitGrid builds it from the current size: one line
/// per cell edge, so width + 1 vertical and height + 1 horizontal lines.
/// </summary>
public class VectorGrid : MonoBehaviour
{
    public int m_GridWidth;
    public int m_GridHeight;

    private int verticalLines;
    private int horizontalLines;

    public void InitGrid()
    {
        verticalLines = m_GridWidth > 0 ? m_GridWidth + 1 : 0;
        horizontalLines = m_GridHeight > 0 ? m_GridHeight + 1 : 0;
    }
}
