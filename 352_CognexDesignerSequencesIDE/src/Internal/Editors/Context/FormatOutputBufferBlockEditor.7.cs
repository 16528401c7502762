/*
 * Lets the user edit a FormatOutputBufferBlock's data format in a modal dialog, and is exported as
 * an IObjectEditor through System.Composition. Open hands the block's DataFormat to a
 * DataDescriptionCollectionWindow in Gx edit mode, shows it centered and, only on acceptance,
 * replaces DataFormat with the window's Settings.
 */
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var formatOutputBufferBlock = subject as FormatOutputBufferBlock;
            var dataDescriptionCollectionWindow =
                new DataDescriptionCollectionWindow(
                    formatOutputBufferBlock.DataFormat,
                    FormatBufferDataDescriptionCollectionEditMode.Gx);
            bool? nullable = WindowManager.ShowCenteredDialog(dataDescriptionCollectionWindow);
            if (nullable == true)
            {
                // Settings is cast directly, so a value that is not a
                // FormatBufferDataDescriptionCollection throws InvalidCastException and DataFormat
                // keeps its old value.
                formatOutputBufferBlock.DataFormat =
                    (FormatBufferDataDescriptionCollection) dataDescriptionCollectionWindow.Settings;
            }
        }
    }
}
