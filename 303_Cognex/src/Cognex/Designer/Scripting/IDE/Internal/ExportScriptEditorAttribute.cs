/*
 * Marks a class for MEF export and adds its LanguageID to that export's metadata.
 */
using System;
using System.Composition;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportScriptEditorAttribute : ExportAttribute
    {
        public string LanguageID { get; set; }
    }
}
