/*
 * Edits a RecorderBlock through a modal properties dialog. Open copies the block's settings into a
 * RecorderPropertiesViewModel, resolves the stored remote device name and recorder name to
 * objects, and shows the dialog centered. The edited values are written back only when the dialog
 * returns true and the view model reports no error. After a write-back, the recorder target,
 * record mode and downscale percent are sent to telemetry as strings.
 */
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.ImageRecorder
{
    /// <summary>
    /// The System.Composition export lets a composition container supply this editor wherever an
    /// IObjectEditor is imported.
    /// </summary>
    [Export(typeof(IObjectEditor))]
    internal class RecorderBlockObjectEditor : ObjectEditor<RecorderBlock>
    {
        private readonly IDeviceService _deviceService;
        private readonly IEnvironmentPathConverter _pathConverter;
        private readonly ITelemetryService _telemetryService;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public RecorderBlockObjectEditor(
            IDevEnvModeProvider modeProvider,
            IWindowManager windowManager,
            IEnvironmentPathConverter pathConverter, IDeviceService deviceService)
            : base(modeProvider, false)
        {
            // Telemetry comes from TelemetryServiceManager's shared instance, not from a
            // constructor parameter.
            _telemetryService = TelemetryServiceManager.GetInstance();
            _windowManager = windowManager;
            _pathConverter = pathConverter;
            _deviceService = deviceService;
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            this.Subject = (RecorderBlock) subject;

            // Get availble Remote Devices in Project
            var remoteDevices = _deviceService.ChildComponents.OfType<IRemoteRecorder>();
            // The match is on the handle name. SingleOrDefault yields null when no device matches,
            // and throws when more than one does.
            var remoteDevice = remoteDevices.SingleOrDefault(p => p.Handle.Name == this.Subject.RemoteDevice);

            var viewModel = new RecorderPropertiesViewModel(_pathConverter);
            viewModel.RootDirectory = Subject.RootDirectory;
            viewModel.FileFormat = Subject.FileFormat;
            // A recorder name that matches nothing in the factory list falls back to the first
            // entry. First throws if that list is empty.
            viewModel.SelectedRecorderType =
                ImageRecorderFactory.GetRecorderList().FirstOrDefault(r => r.Name == this.Subject.RecorderName) ??
                ImageRecorderFactory.GetRecorderList().First();
            viewModel.RecordMode = Subject.RecordMode;
            viewModel.RecorderTarget = Subject.RecorderTarget;
            viewModel.SelectedRemoteDevice = remoteDevice;
            viewModel.RemoteDirectory = Subject.RemoteDirectory;
            viewModel.DownscalePercent = Subject.DownscalePercent;

            // show properties dialog
            var dialog = new RecorderProperties(viewModel);
            var result = _windowManager.ShowCenteredDialog(dialog);
            // ShowCenteredDialog yields a nullable bool, so both false and null cancel the edit.
            // In either case, or when the view model has an error, the block keeps its old values.
            if (result != true || viewModel.HasError)
            {
                return;
            }

            // setup values
            this.Subject.RootDirectory = viewModel.RootDirectory;
            this.Subject.FileFormat = viewModel.FileFormat;
            this.Subject.RecorderName = viewModel.SelectedRecorderType.Name;
            this.Subject.RecordMode = viewModel.RecordMode;
            this.Subject.RecorderTarget = viewModel.RecorderTarget;
            // When no device is selected, null is stored, which clears the block's remote device
            // name.
            this.Subject.RemoteDevice = viewModel.SelectedRemoteDevice?.Handle.Name;
            this.Subject.RemoteDirectory = viewModel.RemoteDirectory;
            this.Subject.DownscalePercent = viewModel.DownscalePercent;

            // Track usage metrics

            _telemetryService.Track("ImageRecorderEditorOpen",
                new Dictionary<string, string>
                {
                    { "RecorderTarget", viewModel.RecorderTarget.ToString() },
                    { "RecordMode", viewModel.RecordMode.ToString() },
                    { "DownscalePercent", viewModel.DownscalePercent.ToString() }
                }, null);
        }
    }
}
