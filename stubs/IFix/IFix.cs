// Stand-in for the IFix hot-fix runtime (IFix, IFix.Core): the attribute and the types the
// generated files use. No patch is loaded, so nothing reads what their callers pass and they keep none of it.
using System;

/// <summary>Marks code a patch may replace (used without a using, so it stands in the global namespace).</summary>
[AttributeUsage(AttributeTargets.All)]
public class HotfixAttribute:Attribute
{
}

namespace IFix.Core
{
	[AttributeUsage(AttributeTargets.All)]
	public class IDTagAttribute:Attribute
	{
		public IDTagAttribute(int id)
		{
		}
	}

	public class VirtualMachine
	{
	}

	public class AnonymousStorey
	{
		public AnonymousStorey(int fieldNum,int[] fieldTypes,int typeIndex,int[] vTable,VirtualMachine virtualMachine)
		{
		}
	}
}
