/*
 * Attribute holding one nullability flag byte that serves as the default for everything inside the
 * marked class, method, interface, delegate or struct.
 */
namespace System.Runtime.CompilerServices;

using System;

#nullable enable

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
internal sealed class NullableContextAttribute : Attribute
{
    public readonly byte Flag;

    public NullableContextAttribute(byte c) => Flag = c;
}
