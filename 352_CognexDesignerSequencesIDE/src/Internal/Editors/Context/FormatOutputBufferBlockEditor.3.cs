/*
 * Edits the data format of a format output buffer block in a modal window, exported via MEF as its
 * IObjectEditor. It follows the same steps as the input buffer editor but opens the window in Out
 * mode.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Core;
    using Cognex.Designer.Communications.Internal.Blocks.Data;
    using System.Windows;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Communications.Internal.Blocks.Helpers;
    using Cognex.Designer.UI.Utils;

    #region Using Directives


    #endregion
    /// <summary>
    /// Block editor for <see cref="FormatOutputBufferBlock" />
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        #region Methods

        /// <summary>
        /// Opens the specified subject.
        /// </summary>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as FormatOutputBufferBlock;

            // The window is seeded with the block's current DataFormat, and Out selects the output
            // edit mode.
            var view = new DataDescriptionCollectionWindow(block.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Out);
            // Only a true result replaces DataFormat with the window's Settings, cast to the
            // collection type; otherwise the block keeps its format.
            if (WindowManager.ShowCenteredDialog(view) == true)
            {
                block.DataFormat = (FormatBufferDataDescriptionCollection)view.Settings;
            }
        }

        #endregion
    }
}
