/*
 * Edits the data format of a formatted output buffer block in a modal dialog. The dialog starts
 * from the block's current DataFormat in the FormattedOutput edit mode. Its Settings are copied
 * back only when the dialog returns true.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<Communications.Internal.Blocks.Data.FormatOutputBufferBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as Communications.Internal.Blocks.Data.FormatOutputBufferBlock;
            var dlg = new DataDescriptionCollectionWindow(block.DataFormat, Communications.Internal.Blocks.Helpers.FormatBufferDataDescriptionCollectionEditMode.FormattedOutput);
            var ok = WindowManager.ShowCenteredDialog(dlg);
            // A false or empty dialog result leaves DataFormat unchanged, so cancelling discards
            // the edits.
            if (ok == true)
            {
                block.DataFormat = dlg.Settings;
            }
        }
    }
}
