using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// A UI Button's onClick, as the inspector wires it: the methods one click calls, in order.
    /// A disabled Button takes no click.
    /// </summary>
    public class ButtonClick : MonoBehaviour
    {
        public Action listeners;
    }
}
