/*
 * Opens a modal data description collection window on a format output buffer block's DataFormat in
 * CanAddAndTypeEditColumns mode. The block's format is replaced with the window's Settings only
 * when the dialog returns true.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof (IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            FormatOutputBufferBlock block = subject as FormatOutputBufferBlock;

            var dataDescriptionCollectionWindow = new DataDescriptionCollectionWindow(block.DataFormat,
                FormatBufferDataDescriptionCollectionEditMode.CanAddAndTypeEditColumns);

            bool? result = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);

            // The result is a nullable bool, so both false and null (a closed or cancelled dialog)
            // keep the existing DataFormat.
            if (result==true)
            {
                block.DataFormat = dataDescriptionCollectionWindow.Settings;
            }
        }
    }
}
