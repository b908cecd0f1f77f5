/*
 * Bundles a virtual machine, a method id and an accompanying object, each set once by the
 * constructor.
 */
using IFix.Core;

namespace IFix
{
    public class ILFixDynamicMethodWrapper
    {
        VirtualMachine virtualMachine;
        int methodId;
        object anonObj;

        public ILFixDynamicMethodWrapper(VirtualMachine virtualMachine, int methodId, object anonObj)
        {
            this.virtualMachine = virtualMachine;
            this.methodId = methodId;
            this.anonObj = anonObj;
        }

        /// <summary>
        /// Starts with zero entries, so any index into it throws until the array is replaced.
        /// </summary>
        public static ILFixDynamicMethodWrapper[] wrapperArray = new ILFixDynamicMethodWrapper[] {  };
    }
}
