/*
 * Opens a DataDescriptionCollectionWindow in output-buffer mode over a FormatOutputBufferBlock's
 * DataFormat. The window's Settings are written back only when the dialog returns true. It matches
 * the input-buffer editor except for the block type and the edit mode.
 */
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        [ImportingConstructor]
        public FormatOutputBufferBlockEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {

        }
        public override void Open(IApplicationComponent subject, string path = "")
        {
            FormatOutputBufferBlock fmtblock = subject as FormatOutputBufferBlock;
            var dlg = new DataDescriptionCollectionWindow(fmtblock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.OutputBuffer);
            // A false or null result returns here and leaves the block's DataFormat untouched.
            if (WindowManager.ShowCenteredDialog(dlg) != true)
                return;
            fmtblock.DataFormat = dlg.Settings;
        }
    }
}
