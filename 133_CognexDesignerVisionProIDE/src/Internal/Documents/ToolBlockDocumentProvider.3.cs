/*
 * Registers a shared, exported document provider for VisionProToolBlock subjects, using the same
 * rule as the camera provider: only pathless requests are accepted. Opening a request builds a
 * ToolBlockEditor from the mode provider and editorFlag, then assigns its subject. The property
 * side uses a general PropertyGridToolbox and the toolbox side a ToolBlockToolBox, both built from
 * the same mode provider.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal partial class ToolBlockDocumentProvider : DocumentProvider<VisionProToolBlock>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // A null or empty path with a subject the base accepts returns true; anything else
            // returns false.
            if (base.CanOpen(subject, path) &&
                string.IsNullOrEmpty(path))
            {
                return true;
            }

            return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // editorFlag is handed to the editor unchanged.
            ToolBlockEditor toolBlockEditor = new ToolBlockEditor(this.ModeProvider, this.editorFlag);
            toolBlockEditor.Subject         = subject;
            return toolBlockEditor;
        }

        /// <summary>
        /// Create the Tool block specific property edit.
        /// </summary>
        /// <returns>Tool block property edit.</returns>
        protected override EditorContent GetPropertyEdit()
        {
            // Despite the summary, this returns the general property grid toolbox rather than a
            // tool-block-only type.
            return new PropertyGridToolbox(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Every call builds a new toolbox instance.
            return new ToolBlockToolBox(this.ModeProvider);
        }        
    }
}
