namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// ASP.NET attribute value: [RazorLayout]
    /// Indicates the property is special cased by Razor (such as Layout)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RazorLayoutAttribute : Attribute
    {
    }
}
