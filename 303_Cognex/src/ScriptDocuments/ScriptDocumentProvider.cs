/*
 * Supplies script document editors for scriptable components. A path can be opened only when it
 * equals the Id of one of the subject's script points. Editors are built from a located
 * ScriptEditorBase and the provider's mode provider. For protected scripts, the encrypted content
 * is restored with the password before the editor is built, and the password is then handed to the
 * editor as a secure string.
 */
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using System.Composition;
using Cognex.ServiceLocator;
using System.Windows.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Themes;
using System.Diagnostics.CodeAnalysis;
using Toolbox;

namespace ScriptDocuments
{
    [Export(typeof(IDocumentProvider))]
    internal partial class ScriptDocumentProvider : DocumentProvider<IScriptableObject>, IProtectedDocumentProvider
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // Each point's Id is cast to string and compared with the path, so a subject with null
            // or empty ScriptPoints is refused.
            if (base.CanOpen(subject, path) && subject is IScriptableObject sc && sc.ScriptPoints != null && sc.ScriptPoints.Any(point => (string)point.Id == path))
                return true;

            return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            return new ScriptEditing.ScriptDocumentEditor(ModeProvider, Locator.Current.GetInstance<ScriptEditorBase>()) { Path = path, Subject = subject };
        }

        public DocumentEditor CreateDocument(IApplicationComponent subject, string path, string password)
        {
            // Only encryptable definitions are restored, and any other subject or definition skips
            // this step silently.
            if (subject is IScriptableObject scriptableObject)
                if (scriptableObject.GetDefinition(path) is IEncryptableScriptDefinition definition)
                    definition.RestoreContent(password);

            ScriptEditing.ScriptDocumentEditor doc = this.CreateDocument(subject, path) as ScriptEditing.ScriptDocumentEditor;
            // The "as" cast yields null when the editor is not a ScriptDocumentEditor, so no
            // password is set and null is returned.
            if (doc != null)
            {
                doc.SetPassword(Cognex.Designer.Utils.SecureStrings.ToSecureString(password));
            }

            return doc;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new PropertyEditor(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new ToolboxEditor(ModeProvider);
        }
    }
}
