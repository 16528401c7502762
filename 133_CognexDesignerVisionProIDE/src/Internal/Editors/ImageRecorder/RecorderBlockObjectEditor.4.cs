/*
 * Lets the user edit a recorder block's settings in a modal dialog. The block's values are copied
 * into a properties view model, the dialog is shown, and the values are written back only when the
 * dialog returns true and the view model reports no error. After a successful write-back, a
 * telemetry event records the chosen target, mode and downscale percent. The editor is exported
 * through MEF as an IObjectEditor, and its services arrive through the importing constructor.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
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
	[Export(typeof(IObjectEditor))]
	internal class RecorderBlockObjectEditor : ObjectEditor<RecorderBlock>
	{
		[ImportingConstructor]
		public RecorderBlockObjectEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager, IEnvironmentPathConverter pathConverter, IDeviceService deviceService) : base(modeProvider, false)
		{
			// Telemetry is fetched from a static manager rather than injected, and the cast
			// assumes the returned instance implements ITelemetryService.
			this.telemetryService = (ITelemetryService)TelemetryServiceManager.GetInstance();
			this.windowManager = windowManager;
			this.pathConverter = pathConverter;
			this.deviceService = deviceService;
		}

		public override void Open(IApplicationComponent subject, string path = "")
		{
			RecorderBlock recorderBlock = (RecorderBlock)subject;
			RecorderPropertiesViewModel recorderPropertiesViewModel = new RecorderPropertiesViewModel(this.pathConverter);
			recorderPropertiesViewModel.RootDirectory = recorderBlock.RootDirectory;
			recorderPropertiesViewModel.FileFormat = recorderBlock.FileFormat;
			RecorderPropertiesViewModel recorderPropertiesViewModel2 = recorderPropertiesViewModel;
			// The stored recorder name is matched against the available recorder list. If no entry
			// matches, for example after a recorder type is removed, the first listed type is used
			// instead, and First throws if the list is empty.
			DataSerializerType dataSerializerType = ImageRecorderFactory.GetRecorderList().FirstOrDefault((DataSerializerType r) => r.Name == recorderBlock.RecorderName);
			if (dataSerializerType == null)
			{
				dataSerializerType = ImageRecorderFactory.GetRecorderList().First<DataSerializerType>();
			}
			recorderPropertiesViewModel2.SelectedRecorderType = dataSerializerType;
			recorderPropertiesViewModel.RecordMode = recorderBlock.RecordMode;
			recorderPropertiesViewModel.RecorderTarget = recorderBlock.RecorderTarget;
			// The remote device is stored on the block by handle name only. SingleOrDefault yields
			// null when no remote recorder has that name and throws if two share it.
			recorderPropertiesViewModel.SelectedRemoteDevice = this.deviceService.ChildComponents.OfType<IRemoteRecorder>().SingleOrDefault((IRemoteRecorder p) => p.Handle.Name == recorderBlock.RemoteDevice);
			recorderPropertiesViewModel.RemoteDirectory = recorderBlock.RemoteDirectory;
			recorderPropertiesViewModel.DownscalePercent = recorderBlock.DownscalePercent;
			RecorderPropertiesViewModel recorderPropertiesViewModel3 = recorderPropertiesViewModel;
			RecorderProperties recorderProperties = new RecorderProperties(recorderPropertiesViewModel3);
			// The dialog result is a nullable bool, and the condition below accepts only true.
			// False or null leaves the block untouched.
			bool? flag = this.windowManager.ShowCenteredDialog(recorderProperties);
			bool flag2 = true;
			if (flag.GetValueOrDefault() == flag2 & flag != null)
			{
				// A view model with validation errors is discarded silently, even when the dialog
				// was confirmed.
				if (!recorderPropertiesViewModel3.HasError)
				{
					recorderBlock.RootDirectory = recorderPropertiesViewModel3.RootDirectory;
					recorderBlock.FileFormat = recorderPropertiesViewModel3.FileFormat;
					recorderBlock.RecorderName = recorderPropertiesViewModel3.SelectedRecorderType.Name;
					recorderBlock.RecordMode = recorderPropertiesViewModel3.RecordMode;
					recorderBlock.RecorderTarget = recorderPropertiesViewModel3.RecorderTarget;
					// With no remote device selected, the block stores null rather than an empty
					// name.
					recorderBlock.RemoteDevice = ((recorderPropertiesViewModel3.SelectedRemoteDevice != null) ? recorderPropertiesViewModel3.SelectedRemoteDevice.Handle.Name : null);
					recorderBlock.RemoteDirectory = recorderPropertiesViewModel3.RemoteDirectory;
					recorderBlock.DownscalePercent = recorderPropertiesViewModel3.DownscalePercent;
					// Telemetry is sent only after the block has been updated. The event name and
					// the three property keys come from a string lookup, and each value is the
					// enum or integer converted with ToString.
					ITelemetryService telemetry = this.telemetryService;
					string text = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(46120);
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					Dictionary<string, string> dictionary2 = dictionary;
					string text2 = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(25420);
					RecorderBlockTarget recorderTarget = recorderPropertiesViewModel3.RecorderTarget;
					dictionary2.Add(text2, recorderTarget.ToString());
					Dictionary<string, string> dictionary3 = dictionary;
					string text3 = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11454);
					BlockRecordMode recordMode = recorderPropertiesViewModel3.RecordMode;
					dictionary3.Add(text3, recordMode.ToString());
					Dictionary<string, string> dictionary4 = dictionary;
					string text4 = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4526);
					int downscalePercent = recorderPropertiesViewModel3.DownscalePercent;
					dictionary4.Add(text4, downscalePercent.ToString());
					telemetry.Track(text, dictionary, null);
				}
			}
		}

		/// <summary>
		/// These services are set once in the constructor and read only by Open.
		/// </summary>
		private readonly IDeviceService deviceService;

		private readonly IEnvironmentPathConverter pathConverter;

		private readonly ITelemetryService telemetryService;

		private readonly IWindowManager windowManager;
	}
}
