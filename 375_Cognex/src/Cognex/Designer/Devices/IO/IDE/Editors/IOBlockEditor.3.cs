/*
 * Opens a pin-visibility dialog for an I/O block when its pin collection is editable. Otherwise it
 * tells the user to select a communication card before setting pins.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;


namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    [Export(typeof(IObjectEditor))]
    public class IOBlockEditor : ObjectEditor<IIOBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as IIOBlock;
            if (block.PinCollectionVisibility.IsEditable)
            {
                var visibilityWindow = new PinCollectionVisibilityWindow(block.PinCollectionVisibility);
                var dialogResult = WindowManager.ShowCenteredDialog(visibilityWindow);

                // Only an explicit true result copies the chosen pins back to the block. A
                // cancelled or closed dialog leaves VisiblePins unchanged.
                if (dialogResult == true)
                    block.PinCollectionVisibility.VisiblePins = visibilityWindow.VisiblePins;
            }
            else
            {
                // This branch is reached when the pin collection is not editable, and nothing on
                // the block is changed.
                MessageBoxHelper.ShowInformation(Resources.PleaseSelectACommunicationCardDeviceBeforeSetting, Resources.ConnectToACommunicationCard);
            }
        }
    }
}
