// Stand-in for Standard Assets' CrossPlatformInputManager (the on-screen stick's axes): the host
// sets the axes with SetAxis; an axis left at 0 reads the arrow keys, as on a computer.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			axes.TryGetValue(name, out value);
			if (value == 0 && name == "Vertical")
				value = (Input.GetKey(KeyCode.UpArrow) ? 1 : 0) - (Input.GetKey(KeyCode.DownArrow) ? 1 : 0);
			if (value == 0 && name == "Horizontal")
				value = (Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0);
			return value;
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}
	}
}
