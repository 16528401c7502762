/*
 * Supplies editors for Page documents, registered as a single shared MEF export of
 * IDocumentProvider. CanOpen accepts a subject only when no path is given, and CreateDocument
 * turns each opened subject into a UIEditor. The provider also supplies a property grid and a
 * toolbox that lists the components the locator finds for IElement.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class UIDocumentProvider : DocumentProvider<Page>
    {
        private readonly IComponentLocator _componentLocator;
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public UIDocumentProvider(
          IDocumentManager documentManager,
          IDevEnvModeProvider modeProvider,
          IComponentLocator componentLocator)
          : base(modeProvider, false)
        {
            _documentManager = documentManager;
            _componentLocator = componentLocator;
        }

        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // Both the base check and an empty path are required, so a null or "" path can open
            // but any non-empty path such as "a/b" is declined.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Subject and Path are assigned through the initializer right after the editor is
            // constructed.
            return (DocumentEditor)new UIEditor(_documentManager, ModeProvider)
            {
                Subject = subject,
                Path = path
            };
        }

        protected override EditorContent GetPropertyEdit()
        {
            return (EditorContent)new UIPropertyGrid(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Toolbox entries reflect whatever the locator reports for IElement at the moment this
            // is called.
            return (EditorContent)new ToolBoxControl(ModeProvider, _componentLocator.FindComponents(typeof(IElement)), false, null);
        }
    }
}
