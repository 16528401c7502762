using System.Composition;
using Cognex.Designer.Core;

using System.Windows;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    /// <summary>
    ///     Editor for the <see cref="FormatOutputBufferBlock" />
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        /// <summary>
        ///     Open a editor for the block.
        /// </summary>
        /// <param name="subject">The format output buffer block</param>
        /// <param name="path">File path if there is one - otherwise blank</param>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            // This cast uses "as" with no null check, so a subject of another type makes block
            // null and the next line throws on block.DataFormat.
            var block = subject as FormatOutputBufferBlock;

            // Show the window.
            var dialog = new DataDescriptionCollectionWindow(block.DataFormat,
                                                             FormatBufferDataDescriptionCollectionEditMode.FormatOutputBuffer);

            // If we hit OK, update the block.
            if (WindowManager.ShowCenteredDialog(dialog) == true)
                block.DataFormat = dialog.Settings;
        }
    }
}
