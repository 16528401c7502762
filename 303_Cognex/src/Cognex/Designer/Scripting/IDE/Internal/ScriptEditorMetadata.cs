/*
 * Carries the LanguageID of a script editor export, matching the property name set by the export
 * attribute.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
    public class ScriptEditorMetadata
    {
        public string LanguageID { get; set; }
    }
}
