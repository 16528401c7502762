using System;
namespace Cognex.Designer.Core.Internal.Attributes
{
    // Specifies a class or method as being a core designer managed component.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ManagedAttribute : Attribute
    {
    }
}
