// Stand-in for UnityEngine.UI (Unity engine): the scripts only name the namespace in usings; no uGUI type is used.
using System;

namespace UnityEngine.UI
{
	// Gives the namespace a type so that it exists outside this assembly
	internal static class Namespace
	{
	}
}
