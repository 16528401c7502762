/*
 * Lets the IDE open a sub-sequence input/output block for editing by showing the pin configuration
 * dialog. The editor is exported through MEF as an IObjectEditor, takes the block's parent
 * sequence, hands it to the dialog and shows it modally, centered.
 */
#region Using Directives

using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal.Skins.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows;
using Cognex.Designer.Sequences.Internal;
#endregion

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubSequenceInOutBlock>
    {
        #region Methods

        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as SubSequenceInOutBlock;
            // A subject that is not a SubSequenceInOutBlock is ignored silently, with no dialog
            // shown.
            if (block == null)
                return;

            var dialog = new SequencePinConfigDialog();

            // Because of the `as` cast, the dialog gets a null Sequence when the block's parent is
            // not a Sequence.
            dialog.Sequence = block.Parent as Cognex.Designer.Sequences.Internal.Sequence;

            // The dialog result is discarded, so nothing is written back to the block here.
            WindowManager.ShowCenteredDialog(dialog);

          
        }

        #endregion
    }
}
