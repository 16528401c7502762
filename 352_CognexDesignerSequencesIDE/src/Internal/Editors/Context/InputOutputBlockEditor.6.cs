/*
 * Opens a pin configuration dialog for a SubTaskInOutBlock, and is exported as an IObjectEditor
 * through System.Composition; the dialog receives the block's parent sequence rather than the
 * block itself.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as SubTaskInOutBlock;
            // Any subject that is not a SubTaskInOutBlock, including null, makes Open return
            // without showing a dialog.
            if (block == null)
            {
                return;
            }

            // The "as" cast sets Sequence to null when the block's parent is not a Sequence.
            WindowManager.ShowCenteredDialog(
                new SequencePinConfigDialog(supportedTypes) {Sequence = ((Block) block).Parent as Sequence});
        }
    }
}
