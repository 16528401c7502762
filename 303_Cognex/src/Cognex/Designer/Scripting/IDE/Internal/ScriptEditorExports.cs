/*
 * Lets an exported class carry a language ID as MEF export metadata, which importers read back
 * through the matching metadata class.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [System.Composition.MetadataAttribute]
    public class ExportScriptEditorAttribute : System.Composition.ExportAttribute
    {
        public string LanguageID { get; set; }
    }

    public class ScriptEditorMetadata
    {
        /// <summary>
        /// System.Composition fills this from the export's metadata by matching the LanguageID
        /// property name.
        /// </summary>
        public string LanguageID { get; set; }
    }
}
