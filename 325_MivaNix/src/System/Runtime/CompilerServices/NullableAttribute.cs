/*
 * Defines an internal attribute, allowed once per target and not inherited, that stores a byte
 * array of flags. The byte constructor wraps its value in a one-element array, and the array
 * constructor keeps the reference it receives.
 */
using System;

namespace System.Runtime.CompilerServices
{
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
  sealed class NullableAttribute : Attribute
  {
    public readonly byte[] NullableFlags;
    public NullableAttribute(byte a) { this.NullableFlags = new byte[1] { a }; }
    public NullableAttribute(byte[] a) { this.NullableFlags = a; }
  }
}
