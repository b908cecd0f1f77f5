// Stand-in for UnityEngine (Unity engine): immediate-mode GUI.Button, hit by the host's taps.
using System;

namespace UnityEngine
{
	public static class GUI
	{
		// True when a tap is released inside the rect this frame (GUI space: origin top left)
		public static bool Button(Rect position, string text)
		{
			if (!Input.GetMouseButtonUp(0))
				return false;
			Vector3 m = Input.mousePosition;
			return position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}
}
