/*
 * Context-menu entry that pastes into the HMI editor; it is offered on element selections, pages
 * included, and enabled only while a paste is possible.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu;

using Cognex.Designer.Core;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using System.Linq;
using System.Windows;

[ExportContextMenuEntry(typeof(Properties.Resources), "_Paste",
                IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/54-55 Paste_6520.png",
                OrderSet = 3,
                CategorySet = "2New")]
internal class PasteElementMenuItem : ElementMenuItem
{
    public override void Execute(IBaseNode[] selectedNodes)
    {
        // In a UIEditor the paste goes to where the last right-click was released on the canvas;
        // any other document passes a null position.
        if (CompositionInitializer.GetPart<IDocumentManager>().CurrentDocument is UIEditor editor)
            Actions.Edit.Paste(editor.GetLastRightClickUpPositionOnCanvas());
        else
            Actions.Edit.Paste(null);
    }

    public override bool IsEnabled(IBaseNode[] selectedNodes) =>
        base.IsEnabled(selectedNodes) && Actions.Edit.CanPaste();

    /// <summary>
    /// This drops the base class's page exclusion, so pages count; an empty selection still hides
    /// the item.
    /// </summary>
    public override bool IsVisible(IBaseNode[] selectedNodes) =>
        selectedNodes.Any() && selectedNodes.All(n => n is ElementNode && n.Subject is HMI.Internal.IElement);
}
