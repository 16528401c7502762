namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// ASP.NET attribute value: [RazorWriteMethodParameter]
    /// Indicates the parameter writes directly to the current response head.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class RazorWriteMethodParameterAttribute : Attribute
    {
    }
}
