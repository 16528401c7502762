/*
 * Object editor for sequence input/output blocks that, instead of opening a document, shows a
 * modal pin configuration dialog for the block's parent sequence.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public partial class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            SubTaskInOutBlock conf = subject as SubTaskInOutBlock;
            // Any other subject is ignored without error, so Open does nothing for it.
            if (conf == null)
                return;

            // A parent that is not a Sequence leaves the dialog's Sequence null; the path argument
            // is not used.
            var window = new Windows.SequencePinConfigDialog(compositionContainer)
            {
                Sequence = conf.Parent as Sequence
            };
            UI.Utils.WindowManager.ShowCenteredDialog(window);
        }        
    }
}
