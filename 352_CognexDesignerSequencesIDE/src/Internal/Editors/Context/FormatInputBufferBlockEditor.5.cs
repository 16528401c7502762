/*
 * Edits a FormatInputBufferBlock's data format in a modal dialog, and is exported through
 * System.Composition as an IObjectEditor. Open passes the block's current DataFormat to a
 * DataDescriptionCollectionWindow in Ux edit mode, shows it centered, and writes the window's
 * Settings back only when the dialog reports acceptance.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var formatInputBufferBlock = subject as FormatInputBufferBlock;
            var dataDescriptionCollectionWindow =
                new DataDescriptionCollectionWindow(formatInputBufferBlock.DataFormat,
                    FormatBufferDataDescriptionCollectionEditMode.Ux);
            bool? nullable = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);
            // A false or null result leaves DataFormat untouched, so cancelling discards whatever
            // was changed in the window.
            if (nullable == true)
            {
                formatInputBufferBlock.DataFormat =
                    (FormatBufferDataDescriptionCollection) dataDescriptionCollectionWindow.Settings;
            }
        }
    }
}
