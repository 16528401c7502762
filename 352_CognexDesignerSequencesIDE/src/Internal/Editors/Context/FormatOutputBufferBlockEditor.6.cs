/*
 * Opens a data-description collection window in output mode on a format-output-buffer block's data
 * format. When the dialog is accepted, the window's settings replace that format.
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
  public class FormatOutputBufferBlockEditor : ObjectEditor<FormatOutputBufferBlock>
  {
    [ImportingConstructor]
    public FormatOutputBufferBlockEditor(IDevEnvModeProvider modeProvider)
      : base(modeProvider, false)
    {
    }

    public override void Open(IApplicationComponent subject, string path = "")
    {
      FormatOutputBufferBlock formatOutputBufferBlock = subject as FormatOutputBufferBlock;
      DataDescriptionCollectionWindow descriptionCollectionWindow = new DataDescriptionCollectionWindow(formatOutputBufferBlock.DataFormat, FormatBufferDataDescriptionCollectionEditMode.Output);
      bool? nullable = WindowManager.ShowCenteredDialog(descriptionCollectionWindow);
      bool flag = true;
      // A false or null result from the centred dialog returns at once, leaving the block's
      // existing DataFormat in place. Only an exactly true result reaches the assignment of
      // Settings.
      if (!(nullable.GetValueOrDefault() == flag & nullable.HasValue))
        return;
      formatOutputBufferBlock.DataFormat = descriptionCollectionWindow.Settings;
    }
  }
}
