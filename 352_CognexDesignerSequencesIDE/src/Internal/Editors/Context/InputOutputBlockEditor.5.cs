/*
 * Provides the editor for sub-task input/output blocks. When asked to open such a block, it shows
 * a centered pin configuration dialog for the sequence that owns the block. The types the dialog
 * offers come from the composition container through the constructor, imported under the "SubTask"
 * contract name.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Work;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.Core.Internal.Collections;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// This class has the method Open
    /// which is called when a block gets double clicked
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor: ObjectEditor<SubTaskInOutBlock>
    {
        private readonly ISupportedTypes supportedTypes;

        [ImportingConstructor]
        public InputOutputBlockEditor(IDevEnvModeProvider modeProvider, [Import("SubTask")] ISupportedTypes supportedTypes) 
            : base(modeProvider, false)
        {
            this.supportedTypes = supportedTypes;
        }

        #region IBlockEditor Members

        public override void Open(IApplicationComponent subject, string path = "")
        {
            SubTaskInOutBlock subTaskBlock = subject as SubTaskInOutBlock;
            if (subTaskBlock == null)
                return;
            
            // The block's parent is cast with as, so a parent that is not a Sequence leaves the
            // dialog's Sequence null rather than throwing.
            SequencePinConfigDialog dlg = new SequencePinConfigDialog(supportedTypes) { Sequence = subTaskBlock.Parent as Cognex.Designer.Sequences.Internal.Sequence };

            WindowManager.ShowCenteredDialog(dlg);
        }

        #endregion
    }
}
