/*
 * Opens the sequence pin configuration dialog for the sequence that owns an in-out data block. The
 * dialog result is not checked, so this method writes nothing back to the block.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    /// <summary>
    /// Editor for the In-Out Data block
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            SubTaskInOutBlock subTaskInOutBlock = subject as SubTaskInOutBlock;
            // Subjects of any other type return without showing a dialog.
            if (subTaskInOutBlock == null)
            {
                return;
            }

            SequencePinConfigDialog sequencePinConfigDialog = new SequencePinConfigDialog();
            // Sequence is null when the block's parent is not a Sequence.
            sequencePinConfigDialog.Sequence = subTaskInOutBlock.Parent as Cognex.Designer.Sequences.Internal.Sequence;
            Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(sequencePinConfigDialog);
        }
    }
}
