/*
 * Describes a display for interactive graphics mode. It can start with parameters, end, accept or
 * cancel changes, repaint and set the cursor. It is told when an editable graphic changes or is
 * dragged, needs adjustment text, or gains focus. ShowPopup shows a Telerik context menu at a
 * point.
 */
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IInteractiveGraphicsDisplay
    {
        void AcceptChanges();

        void CancelChanges();

        void StartIgmMode(InteractiveGraphicsDisplayParameters parameters);

        void EndIgmMode();

        void Invalidate();

        Cursor Cursor
        {
            get; set;
        }

        void GraphicChanged(ISolmetorEditableDisplayGraphic graphic, bool dragged);
        void UpdateGraphicAdjustmentText(ISolmetorEditableDisplayGraphic graphic);
        void FocusGraphicChanged(ISolmetorEditableDisplayGraphic graphic);
        void ShowPopup(RadContextMenu menu, System.Drawing.Point pos);
    }
}
