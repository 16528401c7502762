/*
 * Opens VisionProToolBlock subjects in a ToolBlockEditor, accepting a request only when the base
 * provider agrees and no path is given. It pairs the editor with a property grid and a tool block
 * toolbox, and each of these gets the provider's ModeProvider.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    using System.Composition;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows;

    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal partial class ToolBlockDocumentProvider : DocumentProvider<VisionProToolBlock>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // A non-null, non-empty path is always refused, even if the base check passes.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            ToolBlockEditor toolBlockEditor = new ToolBlockEditor(this.ModeProvider, this.siteHelp);
            // The editor gets the subject after it is built, because its constructor takes only
            // the mode provider and help site.
            toolBlockEditor.Subject = subject;
            return toolBlockEditor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new PropertyGridToolbox(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit() { return new ToolBlockToolBox(this.ModeProvider); }
    }
}
