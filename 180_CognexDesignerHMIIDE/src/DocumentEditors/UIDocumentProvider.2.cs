/*
 * Supplies the IDE with editors for Page subjects, exported as a single shared IDocumentProvider,
 * and pairs each editor with a property grid and a toolbox; all of them get the same ModeProvider.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.DocumentEditors
{
    [Export(typeof(IDocumentProvider)), Shared]
    public partial class UIDocumentProvider : DocumentProvider<Page>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // Opens only when no path is given: a null or empty path is required on top of the
            // base check.
            return (base.CanOpen(subject, path) && string.IsNullOrEmpty(path));
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            return new UIEditor(Services, base.ModeProvider) { Subject = subject, Path = path };
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new UIPropertyGrid(base.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // The toolbox is filled with the components found for the IElement type.
            return new global::Cognex.Designer.IDE.Controls.Internal.ToolBoxControl(base.ModeProvider, Components.FindComponents(typeof(global::Cognex.Designer.HMI.Internal.IElement)), false, null);
        }
    }
}
