/*
 * Adds a Paste context-menu entry for element nodes that pastes at the point last right-clicked on
 * the current UI editor's canvas. Whether it shows depends only on node types. Whether it is
 * enabled also asks the shared edit actions if anything can be pasted.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.HMI.IDE.DocumentEditors;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Core;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.Editor.Modes;
    using System.Composition;
    using System.Linq;
    using System.Windows;

    [ExportContextMenuEntry(typeof(Resources), "_Paste",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png",
        OrderSet = 3d,
        CategorySet = "2New")]
    internal class PasteElementMenuItem : ElementMenuItem
    {
        /// <summary>
        /// The current document is read here at execute time, so the paste follows whichever editor
        /// is active then.
        /// </summary>
        private readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public PasteElementMenuItem(
            IDocumentManager documentManager,
            IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.documentManager = documentManager;
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            UIEditor UiEditor = this.documentManager.CurrentDocument as UIEditor;

            // When no document is open, or the current one is not a UIEditor, the paste gets no
            // canvas position.
            if (UiEditor == null)
            {
                HMI.IDE.Actions.Edit.Paste(null);
            }
            else
            {
                HMI.IDE.Actions.Edit.Paste(new Point?(UiEditor.GetLastRightClickUpPositionOnCanvas()));
            }
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (base.IsEnabled(selectedNodes))
            {
                return HMI.IDE.Actions.Edit.CanPaste();
            }
            return false;
        }
 
        /// <summary>
        /// Unlike the lock, rename and size entries, page subjects are not excluded here. Each node
        /// must also be an ElementNode itself, not just carry an element subject.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return
                selectedNodes.Any() &&
                selectedNodes.All(n => n is ElementNode && ((n.Subject) is IElement));
        }
    }
}
