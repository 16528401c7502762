using Cognex.Designer.Core;
using Cognex.Designer.Core.Modes;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Modes;
using Cognex.Designer.UI.Utils;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
  /// <summary>
  /// Editor that supports the IO Block.
  /// <para>
  /// Displays an editor to allow the selection of which pins are visible on an instance of an IO block.
  /// </para>
  /// </summary>
  [Export(typeof (IObjectEditor))]
  public class IOBlockEditor : ObjectEditor<IIOBlock>
  {
    /// <summary>Initializes a new instance of the IOBlockEditor class.</summary>
    /// <param name="modeProvider">The mode provider.</param>
    [ImportingConstructor]
    public IOBlockEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    /// <summary>Opens a dialog to select the visible pins of the given IO block.</summary>
    public override void Open(IApplicationComponent subject, string path = "")
    {
      IIOBlock ioBlock = subject as IIOBlock;
      // When the pin visibility cannot be edited, the user is asked to select a communication card
      // first and the block stays unchanged.
      if (!ioBlock.PinCollectionVisibility.IsEditable)
      {
        MessageBoxHelper.ShowInformation(Cognex.Designer.Devices.IO.IDE.Properties.Resources.PleaseSelectACommunicationCardDeviceBeforeSetting, Cognex.Designer.Devices.IO.IDE.Properties.Resources.ConnectToACommunicationCard);
      }
      else
      {
        // The dialog starts from the block's current pin visibility.
        PinCollectionVisibilityWindow visibilityWindow = new PinCollectionVisibilityWindow(ioBlock.PinCollectionVisibility);
        // A cancelled or closed dialog gives false or null, and both leave VisiblePins unchanged.
        // Only a confirmed selection is written back.
        if (!WindowManager.ShowCenteredDialog(visibilityWindow).GetValueOrDefault())
          return;
        ioBlock.PinCollectionVisibility.VisiblePins = (IEnumerable<string>) visibilityWindow.VisiblePins;
      }
    }
  }
}
