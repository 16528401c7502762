namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// ASP.NET attribute value: [AspMethodProperty]
    /// Property contains reference to an ASPx method
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspMethodPropertyAttribute : Attribute
    {
    }
}
