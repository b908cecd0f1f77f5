// Stand-in for the IFix hot-fix runtime (IFix, IFix.Core): the attribute and the types the
// generated files use. No patch is loaded, so these hold only what their callers pass.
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
		public int id;

		public IDTagAttribute(int id)
		{
			this.id=id;
		}
	}

	public class VirtualMachine
	{
	}

	public class AnonymousStorey
	{
		protected int fieldNum;
		protected int[] fieldTypes;
		protected int typeIndex;
		protected int[] vTable;
		protected VirtualMachine virtualMachine;

		public AnonymousStorey(int fieldNum,int[] fieldTypes,int typeIndex,int[] vTable,VirtualMachine virtualMachine)
		{
			this.fieldNum=fieldNum;
			this.fieldTypes=fieldTypes;
			this.typeIndex=typeIndex;
			this.vTable=vTable;
			this.virtualMachine=virtualMachine;
		}
	}
}
