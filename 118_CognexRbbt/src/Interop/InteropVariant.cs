/*
 * A fixed-layout value passed between managed and native code. It carries a type id plus one
 * payload: an instance reference, primitive data, or a pointer to a struct buffer. Each
 * constructor fills its own payload and zeroes the others, so the type id decides which field gets
 * read.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    // size must be left in sync with Variant and InteropVariant in vsCEInteropVariant.h
    [StructLayout(LayoutKind.Sequential)]
    public readonly struct InteropVariant
    {
        /// <summary>
        /// Zero means no value, and Conversion.GetObject returns null for it.
        /// </summary>
        public readonly IntPtr VariantTypeId;

        public readonly InstanceData Instance;

        public readonly PrimitiveData Primitives;

        public readonly IntPtr StructPtr;

        public InteropVariant(IntPtr variantTypeId, PrimitiveData primitives)
        {
            VariantTypeId = variantTypeId;
            Instance = new InstanceData(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            Primitives = primitives;
            StructPtr = IntPtr.Zero;
        }

        public InteropVariant(IntPtr variantTypeId, InstanceData instance)
        {
            VariantTypeId = variantTypeId;
            Instance = instance;
            Primitives = new PrimitiveData();
            StructPtr = IntPtr.Zero;
        }

        public InteropVariant(IntPtr variantTypeId, IntPtr structPtr)
        {
            VariantTypeId = variantTypeId;
            Instance = new InstanceData(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            Primitives = new PrimitiveData();
            StructPtr = structPtr;
        }
    }
}
