using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    // size must be left in sync with the primitive union of InteropVariant in vsCEInteropVariant.h
    /// <summary>
    /// The primitive value of an <see cref="InteropVariant"/>: one field is read, the one that the
    /// variant's type id names.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct PrimitiveData
    {
        [FieldOffset(0)] [MarshalAs(UnmanagedType.I1)] public bool boolValue;
        [FieldOffset(0)] public sbyte int8Value;
        [FieldOffset(0)] public short int16Value;
        [FieldOffset(0)] public int int32Value;
        [FieldOffset(0)] public long int64Value;
        [FieldOffset(0)] public byte uint8Value;
        [FieldOffset(0)] public ushort uint16Value;
        [FieldOffset(0)] public uint uint32Value;
        [FieldOffset(0)] public ulong uint64Value;
        [FieldOffset(0)] public float floatValue;
        [FieldOffset(0)] public double doubleValue;
        /// <summary> A zero-terminated UTF-8 string. </summary>
        [FieldOffset(0)] public IntPtr stringValue;
    }
}
