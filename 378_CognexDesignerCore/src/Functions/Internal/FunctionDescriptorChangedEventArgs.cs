/*
 * Carries a function descriptor together with the ItemChangedMode describing how it changed, for
 * handlers of descriptor change events; both values are fixed at construction.
 */
using System;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core.Functions.Internal
{
    public class FunctionDescriptorChangedEventArgs : EventArgs
    {
        private readonly FunctionDescriptor mDescriptor;
        private readonly ItemChangedMode mMode;


        public FunctionDescriptorChangedEventArgs(FunctionDescriptor functionDescriptor, ItemChangedMode mode)
        {
            mDescriptor = functionDescriptor;
            mMode = mode;
        }

        public FunctionDescriptor Descriptor
        {
            get { return mDescriptor; }
        }

        public ItemChangedMode Mode
        {
            get { return mMode; }
        }
    }
}
