/*
 * Extends AnonymousStorey, passing every constructor argument except the method id array straight
 * to the base constructor.
 */
using System;
using IFix.Core;
using System.Runtime.CompilerServices;

namespace IFix
{
public class ILFixInterfaceBridge : AnonymousStorey
{
    public ILFixInterfaceBridge(int fieldNum, int[] fieldTypes, int typeIndex, int[] vTable, int[] methodIdArray, VirtualMachine virtualMachine) : base(fieldNum, fieldTypes, typeIndex, vTable, virtualMachine)
    {
        // Any method id makes construction throw after the base constructor has already run; a
        // null array fails here on Length.
        if (methodIdArray.Length != 0)
        {
            throw new System.Exception("invalid length of methodId array");
        }
    }

    public void RefAsyncBuilderStartMethod()
    {
    }
} // end of class ILFixInterfaceBridge
}
