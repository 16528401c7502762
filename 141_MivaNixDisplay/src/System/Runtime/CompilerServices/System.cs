/*
 * Declares the attributes that C# uses to record nullable annotations, as internal types of this
 * assembly. NullableContextAttribute holds one default flag for a whole type or member, while
 * NullableAttribute holds either one flag or one flag per type position. Each of these types is
 * marked with EmbeddedAttribute, which tells other compilations to ignore them so they don't
 * conflict with their own copies.
 */
namespace System.Runtime.CompilerServices
{
    using Microsoft.CodeAnalysis;
    using System;

    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Delegate |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Struct,
        AllowMultiple = false,
        Inherited = false)]
    [Embedded]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// A single byte that applies to every type reference inside the target that has no
        /// NullableAttribute of its own.
        /// </summary>
        public readonly byte Flag;
        public NullableContextAttribute(byte a) => Flag = a;
    }

    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    [Embedded]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;
        /// <summary>
        /// The single-byte form means the same flag at every position, and it is stored as a
        /// one-element array.
        /// </summary>
        public NullableAttribute(byte a) => NullableFlags = new byte[] { a };
        /// <summary>
        /// The array form keeps the caller's array as given, with one entry per type position in
        /// order.
        /// </summary>
        public NullableAttribute(byte[] a) => NullableFlags = a;
    }
}

namespace Microsoft.CodeAnalysis
{
    [
        Embedded,
        AttributeUsage(
            AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate,
            AllowMultiple = false, Inherited = false)
    ]
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
