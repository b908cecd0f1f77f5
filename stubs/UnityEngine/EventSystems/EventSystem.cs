// Stand-in for UnityEngine.EventSystems (Unity engine): the uGUI event system's pointer check.
using System;

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		// The UI here is FairyGUI (see Stage.isTouchOnUI): no uGUI graphic exists to be over
		public bool IsPointerOverGameObject()
		{
			return false;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}
