using System.Linq;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Xunit;

namespace Tests.DesignerIDE
{
    // Part 133: the image recorder's properties offer only remote-capable recorders for a remote target.
    public class RecorderPropertiesViewModelTests
    {
        [Fact]
        public void ARemoteTargetReplacesARecorderThatCannotRecordRemotely()
        {
            ImageRecorderFactory.RegisterRecorder("LocalOnlyTestRecorder", typeof(object), typeof(object), false);
            ImageRecorderFactory.RegisterRecorder("RemoteTestRecorder", typeof(object), typeof(object), true);
            var viewModel = new RecorderPropertiesViewModel(null);
            viewModel.SelectedRecorderType = ImageRecorderFactory.GetRecorderList().First(r => r.Name == "LocalOnlyTestRecorder");

            viewModel.RecorderTarget = RecorderBlockTarget.Remote;

            Assert.True(viewModel.SelectedRecorderType.IsRemoteRecordSupported);
            Assert.Contains(viewModel.SelectedRecorderType, viewModel.RecorderTypes);
        }
    }
}
