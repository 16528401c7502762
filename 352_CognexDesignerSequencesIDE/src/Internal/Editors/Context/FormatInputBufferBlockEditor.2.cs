/*
 * Opens a modal window for editing the data format of a format input buffer block, exported via
 * MEF as its IObjectEditor. The window starts from the block's current DataFormat in In mode, and
 * the block takes the edited settings only when the window returns true.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System.Composition;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Communications.Internal.Blocks.Data;
    using Cognex.Designer.Communications.Internal.Blocks.Helpers;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using System.Windows;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Core;

    #region Using Directives


    #endregion
    /// <summary>
    /// Block editor for <see cref="FormatInputBufferBlock" />
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        #region Methods

        /// <summary>
        /// Opens the specified subject.
        /// </summary>
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as FormatInputBufferBlock;

            var view = new DataDescriptionCollectionWindow(block.DataFormat, FormatBufferDataDescriptionCollectionEditMode.In);
            // A cancel or close leaves DataFormat untouched; Settings is cast back to the
            // collection type before it is assigned.
            if (WindowManager.ShowCenteredDialog(view) == true)
            {
                block.DataFormat = (FormatBufferDataDescriptionCollection)view.Settings;
            }
        }

        #endregion
    }
}
