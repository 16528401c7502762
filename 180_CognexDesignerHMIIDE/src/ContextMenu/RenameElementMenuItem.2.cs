/*
 * Opens an inline rename popup for the single selected element and wires it to the edit rename
 * action. A graphic control gets a popup anchored to its content and placed by a callback at its
 * bounding box location. Any other subject anchors the popup to itself with the default placement.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
  [ExportContextMenuEntry(typeof(Resources), "_Rename", null, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png", OrderSet = 1, CategorySet = "0New" )]
  internal class RenameElementMenuItem : SingleSubjectMenuItem
  {
    [System.Composition.ImportingConstructor]
    public RenameElementMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    protected override void InternalExecuteDefault(object subject)
    {
      GraphicControl graphic = subject as GraphicControl;
      if (graphic != null)
      {
        // The callback ignores the sizes and offset it is given and reads the bounding box each
        // time WPF asks for a placement, so a box located at (40, 25) gives a point of (40, 25);
        // the horizontal primary axis makes WPF shift horizontally first if the popup would not
        // fit.
        CustomPopupPlacementCallback callback =
          (size, targetSize, offset) =>
          {
            Rect bounds = graphic.GetBoundingBox();

            Point position = bounds.Location;

            CustomPopupPlacement placement = new CustomPopupPlacement();
            placement.Point = new Point(position.X, position.Y);
            placement.PrimaryAxis = PopupPrimaryAxis.Horizontal;

            return new[] { placement };
          };

        // create a rename popup for graphic and render it because it hasn't otherwise been rendered at this
        // point since it was just added to the UI
        RenamePopup popup = RenamePopup.CreateNew((UIElement)graphic.Content, (IApplicationComponent)subject, callback, HMI.IDE.Actions.Edit.Rename);
        popup.IsOpen = true;
      }
      else
      {
        // Here the subject itself must be both a UIElement and an IApplicationComponent, or the
        // casts throw.
        RenamePopup popup = RenamePopup.CreateNew((UIElement)subject, (IApplicationComponent)subject, HMI.IDE.Actions.Edit.Rename);
        popup.IsOpen = true;
      }
    }

    protected override bool InternalGetIsVisible(object subject)
    {
      return subject is IElement && !(subject is Page);
    }
  }
}
