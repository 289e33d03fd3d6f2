// Stand-in for the CnControls on-screen joystick: the stick sets the virtual axes that
// CnInputManager reads; letting go puts both back to 0.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public class SimpleJoystick : MonoBehaviour
    {
        /// <summary>Holds the stick at x, y, each -1..1.</summary>
        public void Hold(float x, float y)
        {
            CnInputManager.axes["Horizontal"] = x;
            CnInputManager.axes["Vertical"] = y;
        }

        public void OnPointerUp() => Hold(0, 0);
    }
}
