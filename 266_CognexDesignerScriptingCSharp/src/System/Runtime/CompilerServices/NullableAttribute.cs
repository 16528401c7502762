/*
 * Attribute holding nullability flags as bytes; the one-byte constructor wraps its flag in a
 * one-element array.
 */
namespace System.Runtime.CompilerServices;

using System;

#nullable enable

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
internal sealed class NullableAttribute : Attribute
{
    public readonly byte[] NullableFlags;

    public NullableAttribute(byte c) => NullableFlags = new byte[] { c };
    /// <summary>
    /// The array is kept without copying, so later changes to the caller's array show through.
    /// </summary>
    public NullableAttribute(byte[] c) => NullableFlags = c;
}
