/*
 * Supplies the IDE with editor documents for scriptable components. CanOpen accepts a component
 * only when one of its script points has exactly the requested id. CreateDocument chooses an
 * editor in order: the one registered factory that accepts the subject and path, then the optional
 * text editor factory, then the service locator. The last two editors are wrapped in a
 * ScriptDocumentEditor. The password overload first restores the encrypted definition's content
 * and then hands the password to the editor it built. The provider also creates the property and
 * toolbox panes for script documents.
 */
using System.Collections.Generic;
using Cognex.Launcher.Sdk.Internal;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using ScriptEditing;
using ScriptPropertyPane;
using ScriptToolbox;

namespace ScriptDocuments
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class ScriptDocumentProvider : DocumentProvider<IScriptableObject>, IProtectedDocumentProvider
    {
        /// <summary>
        /// Passed to every ScriptDocumentEditor built here, together with the mode provider and the
        /// toolbar extensions.
        /// </summary>
        private readonly IDevEnvViewManager viewManager;
        private readonly IRegister register;
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly IEnumerable<IScriptDocumentEditorFactory> scriptEditorFactories;
        private readonly IScriptTextEditorFactory scriptTextEditorFactory;
        private readonly IEnumerable<IScriptToolboxExtensionProvider> toolboxExtensions;
        private readonly IEnumerable<IScriptEditorExtensionToolbarProvider> toolbarExtensions;
        /// <summary>
        /// Key used with GetDefinition to find the definition that may be encrypted and need its
        /// content restored from a password.
        /// </summary>
        private readonly string definitionId = "Definition";

        [ImportingConstructor]
        public ScriptDocumentProvider(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, IRegister register, IBackgroundWaiter backgroundWaiter, [ImportMany] IEnumerable<IScriptDocumentEditorFactory> scriptEditorFactories, [Import(AllowDefault = true)] IScriptTextEditorFactory scriptTextEditorFactory, [ImportMany] IEnumerable<IScriptToolboxExtensionProvider> extensions, [ImportMany] IEnumerable<IScriptEditorExtensionToolbarProvider> toolbarExtensions) : base(modeProvider, false)
        {
            this.viewManager = viewManager;
            this.register = register;
            this.backgroundWaiter = backgroundWaiter;
            this.scriptEditorFactories = scriptEditorFactories;
            // May be null because the import allows a default. CreateDocument falls back to the
            // service locator in that case, and the toolbox pane receives it as it is.
            this.scriptTextEditorFactory = scriptTextEditorFactory;
            toolboxExtensions = extensions;
            this.toolbarExtensions = toolbarExtensions;
        }

        public override bool CanOpen(IApplicationComponent component, string id = "")
        {
            if (!base.CanOpen(component, id))
            {
                return false;
            }
            // Checking for null here makes the method return false instead of letting Any throw on
            // a missing collection.
            if (((IScriptableObject)component).ScriptPoints == null)
            {
                return false;
            }
            // The id must equal a script point's Id exactly. For example, with points "Run" and
            // "Init", CanOpen(component, "Run") is true and CanOpen(component, "run") is false.
            return (component as IScriptableObject).ScriptPoints.Any(point => point.Id == id);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // SingleOrDefault throws InvalidOperationException when more than one factory accepts
            // the same subject and path, so registered factories must not overlap.
            IScriptDocumentEditorFactory iScriptDocumentEditorFactory = scriptEditorFactories.SingleOrDefault(f => f.CanCreateScriptEditor(subject, path));
            if (iScriptDocumentEditorFactory != null)
            {
                return iScriptDocumentEditorFactory.CreateScriptEditor(subject, path);
            }
            ScriptEditorBase editor;
            if (scriptTextEditorFactory != null)
            {
                editor = scriptTextEditorFactory.CreateScriptTextEditor(subject, path);
            }
            else
            {
                editor = Locator.Current.GetInstance<ScriptEditorBase>();
            }
            // Path and Subject are set after construction, which makes the editor's
            // OnSubjectChanged push them into its inner script editor.
            return new ScriptDocumentEditor(ModeProvider, viewManager, editor, toolbarExtensions) { Path = path, Subject = subject };
        }

        public DocumentEditor CreateDocument(IApplicationComponent subject, string path, string password)
        {
            // The content is restored only when the subject is scriptable and its "Definition"
            // entry supports encryption. Otherwise the password is not used here, but it is still
            // attached to the editor below.
            if ((subject as IScriptableObject)?.GetDefinition(definitionId) is IEncryptableScriptDefinition encryptableDefinition)
            {
                encryptableDefinition.RestoreContent(password);
            }
            // An editor from a custom factory that does not implement IScriptDocumentEditor gives
            // null here, even though the content may already have been restored.
            if (!(CreateDocument(subject, path) is IScriptDocumentEditor scriptDocumentEditor))
            {
                return null;
            }
            scriptDocumentEditor.Password = password.ToSecureString();
            return (DocumentEditor)scriptDocumentEditor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new ScriptEditorPane(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // The toolbox pane gets the same, possibly null, text editor factory used for
            // documents.
            return new ScriptToolboxPane(toolboxExtensions, ModeProvider, register, backgroundWaiter, scriptTextEditorFactory);
        }
    }
}
