// Stand-in for TouchControlsKit's on-screen steering wheel and joystick: each axis gives the value
// the host holds for that control's name.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public enum AxisType { X, Y }

	public static class TCKInput
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string controllerName, AxisType axis) => axes.TryGetValue(controllerName, out float v) ? v : 0;

		public static void SetAxis(string controllerName, float value) => axes[controllerName] = value;
	}
}
