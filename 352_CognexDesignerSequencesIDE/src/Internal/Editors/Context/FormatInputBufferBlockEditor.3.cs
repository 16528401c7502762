/*
 * Lets the user edit a FormatInputBufferBlock's data format in a modal
 * DataDescriptionCollectionWindow opened in input-buffer mode. The window's Settings are copied
 * back to the block only when the dialog is confirmed.
 */
using System.Composition;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            FormatInputBufferBlock block = subject as FormatInputBufferBlock;
            DataDescriptionCollectionWindow outputWindow = new DataDescriptionCollectionWindow(block.DataFormat, FormatBufferDataDescriptionCollectionEditMode.InputBuffer);

            // Show
            bool? result = UI.Utils.WindowManager.ShowCenteredDialog(outputWindow);
            // Only an explicit true result applies the edit; a false or null result leaves the
            // block's existing DataFormat unchanged.
            if (result == true)
            {
                block.DataFormat = outputWindow.Settings;
            }
        }
    }
}
