/*
 * Opens an I/O block by showing a modal dialog where the user picks which pins are visible. The
 * chosen pins are written back to the block only when the dialog is confirmed. If the block's pin
 * visibility cannot be edited, an information message asks the user to select a communication card
 * device first. Subjects that are not IIOBlock are ignored, and the path argument is unused.
 */
namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using System.ComponentModel;
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Devices.IO.Blocks;
    using Cognex.Designer.Devices.IO.IDE.Editors.Controls;
    using Cognex.Designer.Devices.IO.IDE.Properties;
    using Cognex.Designer.Editor.Documents.Components;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Provides custom code paths for opening blocks.
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class IOBlockEditor : ObjectEditor<IIOBlock>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IOBlockEditor" /> class.
        /// </summary>
        /// <param name="modeProvider">The mode provider.</param>
        [ImportingConstructor]
        public IOBlockEditor(IDevEnvModeProvider modeProvider)
            : base(modeProvider, false)
        {
        }

        /// <inheritdoc />
        public override void Open(IApplicationComponent subject, string path = "")
        {
            if (subject is IIOBlock ioBlock)
            {
                // When IsEditable is false, no dialog opens and the block is left unchanged.
                if (ioBlock.PinCollectionVisibility.IsEditable)
                {
                    var editor =
                        new PinCollectionVisibilityWindow(ioBlock.PinCollectionVisibility);

                    // ShowCenteredDialog returns a nullable bool, so cancelling or closing the
                    // dialog gives false or null.
                    var ret = WindowManager.ShowCenteredDialog(editor);
                    // Only an explicit true applies the selection; comparing with true also
                    // rejects null.
                    if (ret == true)
                    {
                        // This is the only place the block's visible pins change, and it runs only
                        // after the dialog is confirmed.
                        ioBlock.PinCollectionVisibility.VisiblePins =
                            editor.VisiblePins;
                    }
                }
                else
                {
                    // The user gets an explanation here instead of a dialog that could not be
                    // used.
                    MessageBoxHelper.ShowInformation(
                            Resources.PleaseSelectACommunicationCardDeviceBeforeSetting,
                            Resources.ConnectToACommunicationCard);
                }
            }
        }
    }
}
