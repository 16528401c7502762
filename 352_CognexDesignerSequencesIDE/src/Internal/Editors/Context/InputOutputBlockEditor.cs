/*
 * Handles SubTaskInOutBlock subjects by opening a SequencePinConfigDialog for the Sequence that
 * contains the block. The dialog is given the supported-types set imported under the SubTask
 * contract name. Nothing is read back after the dialog closes.
 */
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        /// <summary>
        /// Comes from the import named "SubTask" and is passed to every dialog this editor opens.
        /// </summary>
        private readonly ISupportedTypes SupportedTypes;

        [ImportingConstructor]
        public InputOutputBlockEditor(IDevEnvModeProvider modeProvider, [Import("SubTask")] ISupportedTypes supportedTypes) : base(modeProvider, false)
        {
            this.SupportedTypes = supportedTypes;
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            var subTask = subject as SubTaskInOutBlock;
            // A subject of another type is ignored silently rather than throwing.
            if (subTask == null)
            {
                return;
            }

            var dlg = new SequencePinConfigDialog(this.SupportedTypes);
            // The parent is cast with as, so a parent that is not a Sequence gives the dialog a
            // null Sequence.
            dlg.Sequence = ((Block)subTask).Parent as Sequence;
            WindowManager.ShowCenteredDialog(dlg);
        }

    }
}
