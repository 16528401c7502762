namespace Cognex.Designer.IDE.Annotations
{
    using System;


    /// <summary>
    /// ASP.NET attribute value: [AspChildControlType(tagName, controlType)].
    /// This attribute is used on pages to inform the ASP.NET Razor page compiler that tags of the
    /// form (tagNamespacePrefix:)tagName should be resolved to type controlType.
    /// </summary>
    /// <remarks>
    /// If this attribute is used on a pageType class, tagName should include the tag prefix, e.g.
    /// "am:AmTable".
    /// If this attribute is used on a baseType class, tagName should include only the tag suffix,
    /// e.g. "AmTable".
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AspChildControlTypeAttribute : Attribute
    {
        /// <summary>
        /// Both values are stored as given, with no null or format check. Whether tagName carries
        /// the prefix depends on where the attribute is placed, as the remarks above describe.
        /// AllowMultiple lets one class declare several tag mappings.
        /// </summary>
        public AspChildControlTypeAttribute(string tagName, Type controlType)
        {
            TagName = tagName;
            ControlType = controlType;
        }

        /// <summary>Gets tag prefix:suffix pair as a string.</summary>
        public string TagName { get; private set; }

        /// <summary>Gets the type of the rendered control.</summary>
        public Type ControlType { get; private set; }
    }
}
