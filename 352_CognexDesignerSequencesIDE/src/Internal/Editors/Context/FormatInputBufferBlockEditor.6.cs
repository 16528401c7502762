/*
 * Opens a data description collection window over a FormatInputBufferBlock's DataFormat and
 * replaces DataFormat with the window's Settings only when the dialog returns true. The class is
 * exported through System.Composition as an IObjectEditor.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    /// <summary>
    /// Editor for the FormatInputBufferBlock
    /// </summary>
    [Export(typeof(IObjectEditor))]
    public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(Core.IApplicationComponent subject, string path = "")
        {
            // For any other subject type this is null, and reading block.DataFormat on the next
            // line then throws NullReferenceException.
            FormatInputBufferBlock block = subject as FormatInputBufferBlock;

            // The edit mode passed is the enum's zero value.
            DataDescriptionCollectionWindow dataDescriptionCollectionWindow = new DataDescriptionCollectionWindow(block.DataFormat, default(FormatBufferDataDescriptionCollectionEditMode));

            bool? result = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);
            if (result == true)
            {
                // A cancelled or closed dialog keeps the existing format.
                block.DataFormat = dataDescriptionCollectionWindow.Settings;
            }
        }
    }
}
