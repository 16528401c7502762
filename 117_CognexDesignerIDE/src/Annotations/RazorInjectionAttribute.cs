namespace Cognex.Designer.IDE.Annotations
{
    using System;

    /// <summary>
    /// ASP.NET attribute value: [RazorInjection(type, fieldName)]
    /// 
    /// This attribute is used on assemblies to inform the ASP.NET Razor page compiler that pages
    /// should be globally injected with a type property named fieldName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorInjectionAttribute : Attribute
    {
        /// <summary>
        /// The type is given by name, not as a Type object, so nothing is resolved or checked when
        /// the attribute is built.
        /// </summary>
        public RazorInjectionAttribute(string type, string fieldName)
        {
            Type = type;
            FieldName = fieldName;
        }

        public string Type { get; private set; }
        public string FieldName { get; private set; }
    }
}
