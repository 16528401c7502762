using System;
using System.Composition;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Export attribute fot type editors. 
    /// Usage: Mark topmost class that inherits from <see cref="TypeEditorContract"/> or implements <see cref="ITypeEditor"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportTypeEditorAttribute : ExportAttribute
    {
        /// <summary>
        /// Gets the id of the type editor.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets supported types.
        /// </summary>
        public Type[] SupportedTypes { get; private set; }
    }
}
