using System;
using System.Composition;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Attribute used to export type editors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class ExportTypeEditorAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the class as an <see cref="ITypeEditor"/> known by the given id, for the given types.
        /// </summary>
        public ExportTypeEditorAttribute(string id, params Type[] supportedTypes) : base(typeof(ITypeEditor))
        {
            Id = id;
            SupportedTypes = supportedTypes ?? new Type[0];
        }

        /// <summary>
        /// Gets the id of the type editor.
        /// </summary>
        public String Id { get; private set; }
        /// <summary>
        /// Gets the types that this type editor supports.
        /// </summary>
        public Type[] SupportedTypes { get; private set; }
    }
}
