// Stand-in for Vectrosity's VectorLine, LineType and Joins, written from the game's calls
// (DrawLine, VectrosityTests, DestroyVectorLine, WarningBox). Not the library's code.
// The types are global (VectrosityTests uses them without `using Vectrosity;`). The namespace
// below lets `using Vectrosity;` compile in the game's assembly: an empty namespace leaves nothing
// in a library's metadata, so it holds one internal type.
using UnityEngine;

namespace Vectrosity { internal static class NamespaceMarker { } }

/// <summary>How a line's points are joined into segments. Only the value the game uses.</summary>
public enum LineType { Continuous }

/// <summary>How consecutive segments meet. Only the value the game uses.</summary>
public enum Joins { Weld }

/// <summary>
/// A screen-space line: its points, and a GameObject named "Vector " + name that stands for it in
/// the scene (scripts find the lines by those names). Nothing is rendered.
/// </summary>
public class VectorLine
{
    /// <summary>The line's points. The array given to the constructor is kept, not copied.</summary>
    public Vector2[] points2;

    private GameObject vectorObject;

    public VectorLine(string name, Vector2[] points, Color color, Material material, float width,
                      LineType lineType, Joins joins)
    {
        points2 = points ?? new Vector2[0];
        vectorObject = new GameObject("Vector " + name);
    }

    /// <summary>
    /// Takes the given points. The line keeps its own array when the count is unchanged (so a
    /// caller holding points2 still writes into the line) and gets a new one otherwise.
    /// </summary>
    public void Resize(Vector2[] newPoints)
    {
        if (newPoints == null) newPoints = new Vector2[0];
        if (ReferenceEquals(newPoints, points2)) return;
        if (points2 == null || points2.Length != newPoints.Length)
            points2 = new Vector2[newPoints.Length];
        System.Array.Copy(newPoints, points2, newPoints.Length);
    }

    /// <summary>Shows the current points; nothing is rendered here.</summary>
    public void Draw()
    {
    }

    /// <summary>Destroys the line's GameObject and clears the caller's reference.</summary>
    public static void Destroy(ref VectorLine line)
    {
        if (line == null) return;
        if (line.vectorObject) Object.Destroy(line.vectorObject);
        line.vectorObject = null;
        line = null;
    }
}
