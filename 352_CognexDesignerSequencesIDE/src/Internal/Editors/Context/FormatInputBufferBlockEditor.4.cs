/*
 * Opens a data-description collection window in input mode on a format-input-buffer block's data
 * format, and replaces that format with the window's settings when the dialog is accepted.
 */
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
  [Export(typeof (IObjectEditor))]
  public class FormatInputBufferBlockEditor : ObjectEditor<FormatInputBufferBlock>
  {
    [ImportingConstructor]
    public FormatInputBufferBlockEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    public override void Open(IApplicationComponent subject, string path = "")
    {
      FormatInputBufferBlock formatInputBufferBlock = subject as FormatInputBufferBlock;
      DataDescriptionCollectionWindow descriptionCollectionWindow = new DataDescriptionCollectionWindow(formatInputBufferBlock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Input);
      bool? nullable = WindowManager.ShowCenteredDialog(descriptionCollectionWindow);
      bool flag = true;
      // Only a true dialog result commits. Cancel or a null result returns here, so the block's
      // DataFormat changes only through the assignment below, never through the window alone.
      if (!(nullable.GetValueOrDefault() == flag & nullable.HasValue))
        return;
      formatInputBufferBlock.DataFormat = descriptionCollectionWindow.Settings;
    }
  }
}
