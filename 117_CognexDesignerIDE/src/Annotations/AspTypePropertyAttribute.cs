namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// ASP.NET attribute value: [AspTypeProperty(createConstructorReferences)]
    /// Used to inform the renderer that the attribute's value should be interpreted as a type.
    /// If createConstructorReferences is true, it means that the ASP.NET compiler must also create
    /// constructor references for the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspTypePropertyAttribute : Attribute
    {
        /// <summary>
        /// The value is fixed at construction. True asks for constructor references in addition to
        /// reading the value as a type; false asks only for the type reading.
        /// </summary>
        public AspTypePropertyAttribute(bool createConstructorReferences)
        {
            CreateConstructorReferences = createConstructorReferences;
        }

        public bool CreateConstructorReferences { get; private set; }
    }
}
