/*
 * Opens a modal dialog for choosing which pins of an IO block are visible, and writes the chosen
 * set back only when the user confirms. If the block's pin visibility cannot be edited, it shows
 * an information message instead and changes nothing.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IObjectEditor))]
    public class IOBlockEditor : ObjectEditor<IIOBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as IIOBlock;

            //if pin collection visibility is not editable, tell the user and stop.
            if (!block.PinCollectionVisibility.IsEditable)
            {
                MessageBoxHelper.ShowInformation(Resources.PleaseSelectACommunicationCardDeviceBeforeSetting, Resources.ConnectToACommunicationCard);
                return;
            }

            var dialog = new PinCollectionVisibilityWindow(block.PinCollectionVisibility);
            // ShowCenteredDialog returns a nullable bool. Only an explicit true counts as
            // confirmation, so cancelling or closing the window (false or null) leaves VisiblePins
            // untouched.
            bool? isOk = WindowManager.ShowCenteredDialog(dialog);

            if (isOk == true)
            {
                block.PinCollectionVisibility.VisiblePins = dialog.VisiblePins;
            }
        }
    }
}
