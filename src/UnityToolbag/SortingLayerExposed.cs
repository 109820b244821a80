using UnityEngine;

namespace UnityToolbag
{
    /// <summary>
    /// Expose Sorting layers
    /// </summary>
    [AddComponentMenu("UnityToolbag/SortingLayerExposed")]
    public class SortingLayerExposed : MonoBehaviour
    {
    }
}
