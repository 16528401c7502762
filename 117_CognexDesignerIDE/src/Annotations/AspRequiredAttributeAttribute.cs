namespace Cognex.Designer.IDE.Annotations
{
    using System;
    using JetBrains.Annotations;


    /// <summary>
    /// ASP.NET attribute value: [AspRequiredAttribute(attribute)]
    /// 
    /// This attribute is used on page, control, and module classes to inform the ASP.NET Razor
    /// page compiler that a specific attribute must be applied on derived types. This attribute
    /// is inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspRequiredAttributeAttribute : Attribute
    {
        /// <summary>
        /// The constructor does no checking of its own, so the NotNull contract is not enforced at
        /// runtime here. A null argument is stored as is.
        /// </summary>
        public AspRequiredAttributeAttribute([NotNull] string attribute)
        {
            Attribute = attribute;
        }

        /// <summary> Gets fully qualified name of the attribute to add. </summary>
        public string Attribute { get; private set; }
    }
}
