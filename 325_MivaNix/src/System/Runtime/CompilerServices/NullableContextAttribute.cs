/*
 * Defines an internal attribute, allowed once per class, delegate, interface, method or struct and
 * not inherited, that stores a single Flag byte.
 */
using System;

namespace System.Runtime.CompilerServices
{
  [AttributeUsage(
  AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct,
  AllowMultiple = false,
  Inherited = false)]
  sealed class NullableContextAttribute : Attribute
  {
    public readonly byte Flag;
    public NullableContextAttribute(byte a) { this.Flag = a; }
  }

}
