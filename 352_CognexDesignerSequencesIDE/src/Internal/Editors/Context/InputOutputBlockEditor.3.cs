/*
 * Opens the pin configuration dialog of the sequence that owns a sub-task in/out block, exported
 * via MEF as that block's IObjectEditor.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using System.Windows;
    using Cognex.Designer.UI.Utils;

    #region Using Directives


    #endregion

    /// <summary>
    /// Defines the editor for block of type SubTaskInOutBlock
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class InputOutputBlockEditor : ObjectEditor<SubTaskInOutBlock>
    {
        #region Methods

        /// <summary>
        /// Opens the specified subject.
        /// </summary>
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            // A subject of any other type is ignored without error.
            if (subject is SubTaskInOutBlock block)
            {
                // A parent that is not a Sequence yields null, which is passed to the dialog as it
                // is.
                var sequence = block.Parent as Sequence;

                var window = new SequencePinConfigDialog()
                {
                    Sequence = sequence
                };

                // The result is not checked, so this method writes nothing back itself.
                WindowManager.ShowCenteredDialog(window);
            }
        }

        #endregion
    }
}
