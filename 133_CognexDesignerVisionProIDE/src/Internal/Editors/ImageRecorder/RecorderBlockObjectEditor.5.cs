using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Utils.Controls;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
    [Export(typeof(IObjectEditor))]
    internal class RecorderBlockObjectEditor : ObjectEditor<RecorderBlock>
    {
        public override void Open(IApplicationComponent subject, string path = "")
        {
            var model = new RecorderProperties();
            var block = (RecorderBlock)subject;
            // The dialog is given an absolute path; what it returns is stored back on the block
            // only when it was changed, so a directory left alone keeps its stored form.
            var absoluteRootDirectory = block.RootDirectory.ConvertToAbsoluteFilePath();
            model.RootDirectory = absoluteRootDirectory;
            model.FileFormat = block.FileFormat;
            model.RecorderType = block.RecorderName;
            model.RecordMode = block.RecordMode;
            var dialogResult = model.ShowCenteredDialog();
            // Compared with true because the result is a nullable bool; false or null leaves the
            // block untouched.
            if (dialogResult == true)
            {
                // All four settings are copied back together, so a cancelled dialog never leaves
                // the block partly updated.
                if (model.RootDirectory != absoluteRootDirectory)
                {
                    block.RootDirectory = model.RootDirectory;
                }
                block.FileFormat = model.FileFormat;
                block.RecorderName = model.RecorderType;
                block.RecordMode = model.RecordMode;
            }
        }
    }
}
