/*
 * Holds a native instance as three pointers. When a native call returns one as its status, a
 * nonzero AddressPtr means it refers to an exception, which ThrowIfError wraps and throws.
 */
using System;

namespace Cognex.Rbbt.Interop
{
    public readonly struct InstanceData
    {
        public readonly IntPtr AddressPtr;

        public readonly IntPtr Address;

        public readonly IntPtr TypeId;

        public InstanceData(IntPtr addressPtr, IntPtr address, IntPtr typeId)
        {
            TypeId = typeId;
            AddressPtr = addressPtr;
            Address = address;
        }

        public void ThrowIfError()
        {
            if (AddressPtr != IntPtr.Zero)
            {
                throw Conversion.GetObject<Exception>(this);
            }
        }
    }
}
