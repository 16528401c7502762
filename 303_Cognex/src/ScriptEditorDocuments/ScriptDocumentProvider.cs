/*
 * Builds editor documents for scriptable components, matched by the id of one of their script
 * points. CanOpen accepts a path only when it equals a script point id. CreateDocument then uses
 * the single factory that claims the subject and path; without one, it wraps a text editor from
 * the optional text factory, or a located default editor, in a script document view. The password
 * overload restores encrypted content before building the document and then gives the password to
 * the editor.
 */
using Cognex.Designer.Core;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using ScriptDocuments;
using ScriptEditorPanel;
using ScriptPropertyEditors;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace ScriptEditorDocuments
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    class ScriptDocumentProvider
        : DocumentProvider<IScriptableObject>, IProtectedDocumentProvider
    {
        private readonly IRegister m_Register;
        private readonly IBackgroundWaiter m_Waiter;
        private readonly IEnumerable<IScriptDocumentEditorFactory> m_ScriptEditorFactories;
        private readonly IScriptTextEditorFactory m_TextEditorFactory;
        private readonly IEnumerable<IScriptToolboxExtensionProvider> m_Extensions;
        private readonly IEnumerable<IScriptEditorExtensionToolbarProvider> m_ToolbarProviders;

        /// <summary>
        /// Names the script definition that may hold encrypted content, used by the password
        /// overload of CreateDocument.
        /// </summary>
        private readonly string m_EncryptableDefinitionName = ScriptDefinitionNames.Editable;

        [ImportingConstructor]
        public ScriptDocumentProvider(IDevEnvModeProvider modeProvider,
            IRegister register,
            IBackgroundWaiter waiter,
            [ImportMany] IEnumerable<IScriptDocumentEditorFactory> scriptEditorFactories,
            [Import(AllowDefault = true)] IScriptTextEditorFactory scriptTextEditorFactory,
            [ImportMany] IEnumerable<IScriptToolboxExtensionProvider> extensions,
            [ImportMany] IEnumerable<IScriptEditorExtensionToolbarProvider> toolbarExtensions)
            : base(modeProvider, false)
        {
            m_Register = register;
            m_Waiter = waiter;
            m_ScriptEditorFactories = scriptEditorFactories;
            m_TextEditorFactory = scriptTextEditorFactory;
            m_Extensions = extensions;
            m_ToolbarProviders = toolbarExtensions;
        }

        public override bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // A null ScriptPoints collection counts as nothing to open, so Any below never runs on
            // null.
            if (!base.CanOpen(subject, path) || ((IScriptableObject)subject).ScriptPoints == null)
                return false;

            // Ids are compared as strings to the exact path, so the default empty path matches
            // only a script point whose id converts to an empty string.
            return (subject as IScriptableObject).ScriptPoints.Any(point => (string)point.Id == path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            ScriptEditorBase editor;
            // SingleOrDefault throws if two or more factories accept the same subject and path, so
            // at most one factory may claim any pair.
            IScriptDocumentEditorFactory factory = m_ScriptEditorFactories.SingleOrDefault(f => f.CanCreateScriptEditor(subject, path));
            // A factory's editor is returned as it is, without the ScriptDocumentView wrapper,
            // toolbar providers, Path or Subject set below.
            if (factory != null)
                return factory.CreateScriptEditor(subject, path);
            else if (m_TextEditorFactory != null)
                editor = m_TextEditorFactory.CreateScriptTextEditor(subject, path);
            else
                editor = Locator.Current.GetInstance<ScriptEditorBase>();

            // The view gets its toolbar providers here, and Path and Subject are assigned once it
            // exists.
            var document = new ScriptDocumentView(ModeProvider, editor, m_ToolbarProviders);
            document.Path = path;
            document.Subject = subject;
            return document;
        }

        public new DocumentEditor CreateDocument(IApplicationComponent subject, string path, string password)
        {
            // Restoring is skipped when the subject isn't scriptable or has no encryptable
            // definition under that name.
            var definition = (subject as IScriptableObject)?.GetDefinition(m_EncryptableDefinitionName) as IEncryptableScriptDefinition;
            if(definition!=null)
            {
                definition.RestoreContent(password);
            }

            // If the document doesn't implement IScriptDocumentEditor, no password is stored and
            // the method returns null.
            var editorbase = CreateDocument(subject, path) as IScriptDocumentEditor;
            if (editorbase != null)
            {
                editorbase.Password = password.ToSecureString();
            }
            return (DocumentEditor)editorbase;
        }

        protected override EditorContent GetPropertyEdit() =>
            new ScriptPropertiesView(ModeProvider);

        /// <summary>
        /// The toolbox pane receives the same text editor factory as CreateDocument, which may be
        /// null.
        /// </summary>
        protected override EditorContent GetToolboxEdit() =>
            new ScriptEditorContent(m_Extensions, ModeProvider, m_Register, m_Waiter, m_TextEditorFactory);
    }
}
