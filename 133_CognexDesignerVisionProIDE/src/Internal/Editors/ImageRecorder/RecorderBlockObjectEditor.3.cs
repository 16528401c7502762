namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
  using Cognex.Designer.Core;
  using Cognex.Designer.IDE.Controls.Forms;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
  using System.Composition;

  /// <summary>
  /// Recorder Block object editor.
  /// </summary>    
  [Export(typeof(IObjectEditor))]
  internal partial class RecorderBlockObjectEditor : ObjectEditor<RecorderBlock>
  {
    /// <inheritdoc/>
    public override void Open(IApplicationComponent subject, string path = "")
    {
      var dialog = new RecorderProperties();
      var block = (RecorderBlock)subject;
      // The dialog is shown the absolute form of the root directory; the value it returns is
      // stored only when it was changed, so a directory left alone keeps its stored form.
      var absoluteRootDirectory = this.environmentPathConverter.ConvertToAbsoluteFilePath(block.RootDirectory);
      dialog.RootDirectory = absoluteRootDirectory;
      dialog.FileFormat = block.FileFormat;
      dialog.RecorderType = block.RecorderName;
      dialog.RecordMode = block.RecordMode;
      bool? result = dialog.ShowCenteredDialog();
      // A cancelled or dismissed dialog (false or null) leaves the block unchanged.
      if (result != true)
      {
        return;
      }

      if (dialog.RootDirectory != absoluteRootDirectory)
      {
        block.RootDirectory = dialog.RootDirectory;
      }
      block.FileFormat = dialog.FileFormat;
      block.RecorderName = dialog.RecorderType;
      block.RecordMode = dialog.RecordMode;
    }
  }
}
