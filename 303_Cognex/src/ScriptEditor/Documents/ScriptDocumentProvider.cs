/*
 * Exported through MEF as one shared document provider that opens script editors for scriptable
 * components, where the path names one of the component's script points. CanOpen accepts a path
 * only when it matches a script point Id. CreateDocument first offers the request to the imported
 * editor factories. If none accepts it, it builds a text editor from the optional text editor
 * factory or the service locator and wraps it in a ScriptEditorDocument. The password overload
 * restores encrypted definition content before creating the editor, then hands the password to it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;
using HnijmQy7YurALQrAQ8;
using ScriptEditing;
using tY30dwVI2WZKTrIa4t;

namespace ScriptEditor.Documents
{
    [Export(typeof(IDocumentProvider)), Shared]
    class ScriptDocumentProvider : DocumentProvider<Cognex.Designer.Scripting.Internal.IScriptableObject>, IProtectedDocumentProvider
    {
        [ImportingConstructor]
        public ScriptDocumentProvider(IDevEnvModeProvider modeProvider, IRegister register, IBackgroundWaiter backgroundWaiter,
            [ImportMany]IEnumerable<IScriptDocumentEditorFactory> scriptEditorFactories,
            [Import(AllowDefault = true)] IScriptTextEditorFactory scriptTextEditorFactory,
            [ImportMany]IEnumerable<IScriptToolboxExtensionProvider> extensions,
            [ImportMany]IEnumerable<IScriptEditorExtensionToolbarProvider> toolbarExtensions) : base(modeProvider, false)
        {
            // The resource string is the definition name that the password overload passes to
            // GetDefinition.
            this.definitionName = Resources.StringTable.zCdnVlyvLD(3172);
            this.register = register;
            this.backgroundWaiter = backgroundWaiter;
            this.scriptEditorFactories = scriptEditorFactories;
            this.scriptTextEditorFactory = scriptTextEditorFactory;
            this.toolboxExtensions = extensions;
            this.toolbarExtensions = toolbarExtensions;
        }

        public override bool CanOpen(IApplicationComponent component, string path = "")
        {
            if (!base.CanOpen(component, path))
            {
                return false;
            }
            // This is a direct cast, so a component that is not an IScriptableObject throws
            // InvalidCastException instead of returning false.
            var scriptPoints = ((Cognex.Designer.Scripting.Internal.IScriptableObject)component).ScriptPoints;
            if (scriptPoints == null)
            {
                return false;
            }
            // The match is exact string equality, so the default empty path only opens a script
            // point whose Id is also empty.
            return scriptPoints.Any(point => point.Id == path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent component, string path)
        {
            // SingleOrDefault throws if two factories both accept the same component and path;
            // when none accepts, it yields null and the built-in editor is used.
            var factory = this.scriptEditorFactories.SingleOrDefault(f => f.CanCreateScriptEditor(component, path));
            if (factory != null)
            {
                return factory.CreateScriptEditor(component, path);
            }

            ScriptEditorBase editor = null;
            if (this.scriptTextEditorFactory != null)
            {
                // The optional factory's result is cast, so an editor that is not a
                // ScriptEditorBase throws here.
                editor = (ScriptEditorBase)this.scriptTextEditorFactory.CreateScriptTextEditor(component, path);
            }
            else
            {
                // Without an imported text editor factory, the editor comes from the global
                // service locator.
                editor = Locator.Current.GetInstance<ScriptEditorBase>(null);
            }

            ScriptEditorDocument document = new ScriptEditorDocument(base.ModeProvider, editor, this.toolbarExtensions)
            {
                Path = path,
                Subject = component
            };
            return document;
        }
        /// <summary>
        /// Restoration happens before CreateDocument runs, so the editor is created after the
        /// definition's content has been restored. When the component is not scriptable or its
        /// definition is not encryptable, the password only reaches the editor.
        /// </summary>
        public DocumentEditor CreateDocument(IApplicationComponent component, string path, string password)
        {
            var scriptableObject = component as Cognex.Designer.Scripting.Internal.IScriptableObject;
            IScriptDefinition definition = null;
            if (scriptableObject != null)
            {
                definition = scriptableObject.GetDefinition(definitionName);
            }

            var encryptableScriptDefinition = definition as IEncryptableScriptDefinition;
            if (encryptableScriptDefinition != null)
            {
                encryptableScriptDefinition.RestoreContent(password);
            }

            var scriptDocumentEditor = CreateDocument(component, path) as IScriptDocumentEditor;
            if (scriptDocumentEditor != null)
            {
                // The password is kept as a SecureString on the editor rather than as the plain
                // string.
                scriptDocumentEditor.Password = SecureStrings.ToSecureString(password);
            }
            return (DocumentEditor)scriptDocumentEditor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new PropertyEditorContent(base.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // The toolbox pane shares this provider's register, background waiter and text editor
            // factory, which may be null when none was imported.
            return new ToolboxEditorContent(this.toolboxExtensions, base.ModeProvider, this.register, this.backgroundWaiter, this.scriptTextEditorFactory);
        }

        private readonly IRegister register;
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly IEnumerable<IScriptDocumentEditorFactory> scriptEditorFactories;
        private readonly IScriptTextEditorFactory scriptTextEditorFactory;
        private readonly IEnumerable<IScriptToolboxExtensionProvider> toolboxExtensions;
        private readonly IEnumerable<IScriptEditorExtensionToolbarProvider> toolbarExtensions;
        private readonly string definitionName;
    }
}
