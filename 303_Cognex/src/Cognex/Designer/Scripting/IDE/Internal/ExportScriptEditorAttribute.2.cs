/*
 * Export attribute that also carries a LanguageID as metadata, so importers can pick a script
 * editor by language.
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
