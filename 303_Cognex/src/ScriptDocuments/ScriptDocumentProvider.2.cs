/*
 * Opens script documents for scriptable objects. A path is accepted only when it equals the Id of
 * one of the subject's script points. CreateDocument takes the editor from the injected factory,
 * or from the service locator when no factory is set, and wraps it in an EditorHost bound to the
 * subject and path. The three-argument overload first restores the given content into an
 * encryptable definition, then builds the document and sets that same content as the host's
 * password.
 */
namespace ScriptDocuments
{
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Scripting.IDE.Documents;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Utils;
    using Cognex.ServiceLocator;
    using PropertyEditing;
    using ToolboxBrowsing;

    /// <summary>
    /// Provides functionality for working with script documents in the IDE.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    internal partial class ScriptDocumentProvider : DocumentProvider<IScriptableObject>, IProtectedDocumentProvider
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            if (!base.CanOpen(subject, path))
            {
                return false;
            }

            // This direct cast relies on base.CanOpen having rejected subjects that are not
            // IScriptableObject. A null point list means no path can open.
            if (((IScriptableObject)subject).ScriptPoints == null)
            {
                return false;
            }

            // For example, if the points have Ids "A" and "B", path "B" opens and path "C" is
            // refused.
            return (subject as IScriptableObject).ScriptPoints.Any(x => x.Id == path);
        }

        public override Cognex.Designer.IDE.Documents.DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            var scriptEditor = this.scriptTextEditorFactory != null
                ? (ScriptEditorBase)this.scriptTextEditorFactory.CreateEditor(subject, path)
                : Locator.Current.GetInstance<ScriptEditorBase>(null);

            var c = new EditorHost(this.ModeProvider, scriptEditor)
            {
                Path = path
            };

            c.Subject = subject;

            return c;
        }

        public DocumentEditor CreateDocument(IApplicationComponent subject, string path, string content)
        {
            var scriptable = subject as IScriptableObject;
            // The definition is looked up by the definitionId field, not by the path argument.
            // Non-scriptable subjects skip the restore step.
            IScriptDefinition definition = scriptable != null ? scriptable.GetDefinition(this.definitionId) : null;
            var d = definition as IEncryptableScriptDefinition;
            if (d != null)
            {
                d.RestoreContent(content);
            }

            // The document is built after the content is restored into the definition.
            var document = this.CreateDocument(subject, path) as EditorHost;

            if (document != null)
            {
                // The password is set only when the created document is an EditorHost.
                document.SetPassword(content.ToSecureString());
            }

            return document;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new PropertyEditorView(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new ToolboxView(this.ModeProvider, this.scriptTextEditorFactory);
        }
    }
}
