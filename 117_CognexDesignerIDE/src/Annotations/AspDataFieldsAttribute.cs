namespace Cognex.Designer.IDE.Annotations
{
    using System;


    /// <summary>
    /// ASP.NET attribute value: [AspDataFields]
    /// Indicates that a method is a pure collection of data fields
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class AspDataFieldsAttribute : Attribute
    {
    }
}
