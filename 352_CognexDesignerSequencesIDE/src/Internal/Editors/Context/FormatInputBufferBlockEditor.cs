/*
 * Opens a DataDescriptionCollectionWindow in input-buffer mode over a FormatInputBufferBlock's
 * DataFormat. When the user confirms, the block's DataFormat is replaced by the window's Settings.
 */
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using System.Windows;
using System.Composition;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Microsoft.Win32;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        [ImportingConstructor]
        public FormatInputBufferBlockEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            FormatInputBufferBlock fmtblock = subject as FormatInputBufferBlock;
            var dlg = new DataDescriptionCollectionWindow(fmtblock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.InputBuffer);
            // Any result other than true, whether false or null, returns early, so the block keeps
            // its previous DataFormat.
            if (WindowManager.ShowCenteredDialog(dlg) != true)
                return;
            // This is a plain property assignment, so the block takes the window's Settings object
            // whole and no fields are merged.
            fmtblock.DataFormat = dlg.Settings;
        }
    }
}
