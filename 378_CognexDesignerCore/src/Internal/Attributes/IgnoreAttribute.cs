/*
 * A marker attribute with no data, for a class or property, applied once and inherited.
 */
using System;
namespace Cognex.Designer.Core.Internal.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class IgnoreAttribute : Attribute
    {
    }
}
