using System;

namespace Cognex.Designer.Utils.Annotations
{
    /// <summary>
    /// Marks a parameter, field or return value that is never null (130's file path rule names it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Method)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
