/*
 * Opens a modal pin-visibility window for an IO block. When the user confirms, it writes the
 * chosen visible pins back to the block's pin visibility settings. If those settings are not
 * editable, it shows an information message instead and changes nothing.
 */
using System.Composition;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors {
    [Export(typeof(IObjectEditor))]
    public class IOBlockEditor : ObjectEditor<IIOBlock> {
        public override void Open(IApplicationComponent subject, string path = "") {
            var iOBlock = subject as IIOBlock;
            if (!iOBlock.PinCollectionVisibility.IsEditable) {
                MessageBoxHelper.ShowInformation(Resources.PleaseSelectACommunicationCardDeviceBeforeSetting, Resources.ConnectToACommunicationCard);
                return;
            }
            var iOBlockMapWindow = new PinCollectionVisibilityWindow(iOBlock.PinCollectionVisibility);
            var dialogResult = WindowManager.ShowCenteredDialog(iOBlockMapWindow);
            // A false or null dialog result, from cancelling or closing the window, leaves
            // VisiblePins as it was.
            if (dialogResult != true) {
                return;
            }
            iOBlock.PinCollectionVisibility.VisiblePins = iOBlockMapWindow.VisiblePins;
        }
    }
}
