/*
 * Opens the pin configuration dialog for a sub-sequence input/output block. The dialog is given
 * the block's parent sequence, and subjects of any other type are ignored.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubSequenceInOutBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            if (subject is SubSequenceInOutBlock block)
            {
                var win = new SequencePinConfigDialog
                {
                    Sequence = block.Parent as Sequences.Internal.Sequence
                };
                // The result is not read, so this method writes nothing back once the dialog
                // closes.
                WindowManager.ShowCenteredDialog(win);
            }
        }
    }
}
