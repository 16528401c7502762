/*
 * Class-level composition export attribute whose Id and SupportedTypes properties are published as
 * export metadata.
 */
using System;
using System.Composition;

namespace Cognex.Designer.IDE.TypeEditors
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportTypeEditorAttribute : ExportAttribute
    {
        public string Id { get; private set; }
        public Type[] SupportedTypes { get; private set; }
    }
}
