/*
 * Stand-in for CnControls' on-screen joysticks and buttons (CnControls.CnInputManager): the host
 * sets their values from what the user types. An axis keeps the value last set; a button press
 * counts as down in the one frame after it. Both are at rest when a scene loads.
 */
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void PressButton(string buttonName)
        {
            pressed.Add(buttonName);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        internal static void Reset()
        {
            axes.Clear();
            pressed.Clear();
        }
    }
}
