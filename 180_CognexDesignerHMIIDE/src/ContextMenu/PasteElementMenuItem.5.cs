/*
 * Adds a paste command to the context menu of element nodes. When the current document is a UI
 * editor, the paste lands at the last right-click position on its canvas; otherwise it is called
 * without a position. It is enabled only when the base checks pass and the edit actions report
 * that a paste is possible.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Paste), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png", OrderSet = 3,
        CategorySet = "2New")]
    internal class PasteElementMenuItem : ElementMenuItem
    {
        private readonly IDocumentManager _documentManager;

        [ImportingConstructor]
        public PasteElementMenuItem(IDocumentManager documentManager, IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
            _documentManager = documentManager;
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Any other current document, including null, falls through to the paste without a
            // position.
            if (_documentManager.CurrentDocument is UIEditor editor)
                Actions.Edit.Paste(editor.GetLastRightClickUpPositionOnCanvas());
            else
                Actions.Edit.Paste();
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            return base.IsEnabled(selectedNodes) && Actions.Edit.CanPaste();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Both the node type and its subject are tested, so a node that is not an ElementNode
            // hides the entry even when it wraps an element.
            return selectedNodes.Any() && selectedNodes.All(n => n is ElementNode && (n.Subject is IElement));
        }
    }
}
