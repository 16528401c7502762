/*
 * Edits a FormatOutputBufferBlock's data format in a modal dialog: the block's current format,
 * cast to a format-buffer description collection, is handed to a window opened in output mode, and
 * the window's settings replace the block's format only when the dialog returns true.
 */
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var formatOutputBufferBlock = subject as FormatOutputBufferBlock;

            DataDescriptionCollectionWindow dataDescriptionWindow = new DataDescriptionCollectionWindow((FormatBufferDataDescriptionCollection)formatOutputBufferBlock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Output);
            bool? dialogResult = WindowManager.ShowCenteredDialog(dataDescriptionWindow);

            // A false or null result, from cancelling or closing the window, leaves DataFormat as
            // it was.
            if (dialogResult == true)
            {
                formatOutputBufferBlock.DataFormat = dataDescriptionWindow.Settings;
            }
        }
    }
}
