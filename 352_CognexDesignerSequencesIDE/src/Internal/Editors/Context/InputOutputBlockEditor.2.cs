using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    /// <summary>
    ///     Editor for the <see cref="SubTaskInOutBlock"/>
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        /// <summary>
        ///     Open a editor for the block.
        /// </summary>
        /// <param name="subject">The sub-task block - nothing is shown if another type is passed in</param>
        /// <param name="path">File path if there is one - otherwise blank</param>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            // The cast uses "as", so a subject of another type yields null and the method returns
            // without showing anything.
            var block = subject as SubTaskInOutBlock;
            if (block == null)
                return;

            // All we need to do for open is show the window.
            var dialog = new SequencePinConfigDialog(IdeServices.CommandLog)
                         {
                             Sequence = block.Parent as Sequence
                         };
            // The dialog result is ignored here, so nothing is written back to the block after it
            // closes; any pin changes are left to the dialog and its command log.
            WindowManager.ShowCenteredDialog(dialog);
        }
    }
}
