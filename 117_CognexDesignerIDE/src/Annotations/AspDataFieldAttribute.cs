namespace Cognex.Designer.IDE.Annotations
{
    using System;


    /// <summary>
    /// ASP.NET attribute value: [AspDataField]
    /// Property or method should be bound to data field
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class AspDataFieldAttribute : Attribute
    {
    }
}
