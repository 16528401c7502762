/*
 * Opens the pin-visibility dialog when an IIOBlock is edited, and writes the chosen visible pins
 * back to the block only if the dialog is accepted; when the pins are not editable, it instead
 * tells the user to connect a communication card first.
 */
using System.Composition;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.UI.Utils;
using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using System.Runtime.CompilerServices;

    [Export(typeof(IObjectEditor))]
    public class IOBlockEditor : ObjectEditor<IIOBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "") {
            var blockObject = subject as IIOBlock;

            // If there aren't InDataPin or OutDataPin configured, don't need to choose the size.
            if (blockObject.PinCollectionVisibility.IsEditable) {
                // The window starts from the block's current PinCollectionVisibility, and its
                // VisiblePins are read only after the window has closed.
                var editor = new PinCollectionVisibilityWindow(blockObject.PinCollectionVisibility);
                bool? result = WindowManager.ShowCenteredDialog(editor);
                // A null or false result, such as from cancelling, leaves the block's visible pins
                // unchanged.
                if (result == true) {
                    blockObject.PinCollectionVisibility.VisiblePins = editor.VisiblePins;
                }
            }
            else {
                MessageBoxHelper.ShowInformation(Resources.PleaseSelectACommunicationCardDeviceBeforeSetting,
                    Resources.ConnectToACommunicationCard);
            }
        }
    }
}
