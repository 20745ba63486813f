// Stand-in for Standard Assets' CrossPlatformInputManager (the on-screen stick's axes): the host
// sets the axes with SetAxis.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}
	}
}
