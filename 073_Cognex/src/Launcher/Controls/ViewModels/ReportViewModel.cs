using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;

namespace Cognex.Launcher.Controls.ViewModels
{
	/// <summary>
	/// View model for the report action: resolves the selected devices, counts them and their
	/// attached devices, then writes one JSON or XML report file chosen through a save dialog.
	/// </summary>
	public class ReportViewModel : BaseMultiDeviceActionViewModel<DeviceViewModel>
	{
		#region Nested Types
		/// <summary>
		/// DataContract with DataMember on each property, so the XML output holds exactly these
		/// four members; the JSON serializer also sees all four as public properties.
		/// </summary>
		[DataContract]
		private class ReportFile
		{
			[DataMember]
			public DateTime CreateDate { get; set; }

			[DataMember]
			public string LauncherHost { get; set; }

			[DataMember]
			public string Version { get; set; }

			[DataMember]
			public List<DeviceModel> Devices { get; set; }
		}
		#endregion

		#region Private Data Members
		private ScanService _scanService;
		private readonly string _heading = Resources.CreateAReport;
		private string _errorToolTip;
		private string _version;
		private int _numOfDevicesInReport;
		private int _numOfAttachedDevicesInReport;
		private bool _jsonFileType = true;
		private bool _xmlFileType;
		#endregion

		public ReportViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
			: base(devices.Select(device => new DeviceViewModel(device)), type, options, factory)
		{
			_scanService = new ScanService(GetNetworkService(), new Progress<DeviceModel>(UpdateConnection), ViewModelSpecialStrings.ScanInterval, UserCredentials);
		}

		#region Public Properties

		/// <summary>
		/// Gets the title for this action.
		/// </summary>
		public override string Heading => _heading;

		/// <summary>
		/// Gets or sets the tooltip to use when this operating panel is indicating an error.
		/// </summary>
		public string ErrorToolTip
		{
			get => _errorToolTip;
			set => SetField(ref _errorToolTip, value, nameof(ErrorToolTip));
		}

		/// <summary>
		/// Gets or sets the version number of the product.
		/// </summary>
		public string VersionString
		{
			get => _version;
			set => SetField(ref _version, value, nameof(VersionString));
		}

		/// <summary>
		/// Gets or sets the number of devices in the report.
		/// </summary>
		public int NumberOfDevices
		{
			get => _numOfDevicesInReport;
			set => SetField(ref _numOfDevicesInReport, value, nameof(NumberOfDevices));
		}

		/// <summary>
		/// Gets or sets the number of attached devices in the report.
		/// </summary>
		public int NumberOfAttachedDevices
		{
			get => _numOfAttachedDevicesInReport;
			set => SetField(ref _numOfAttachedDevicesInReport, value, nameof(NumberOfAttachedDevices));
		}

		/// <summary>
		/// Gets or sets whether the report will display as Json.
		/// </summary>
		public bool ReportJson
		{
			// ReportJson and ReportXml act as a radio pair: setting one to a value forces the
			// other to the opposite, so exactly one stays true. The recursion stops because the
			// second setter finds the first already opposite.
			get => _jsonFileType;
			set
			{
				SetField(ref _jsonFileType, value, nameof(ReportJson));
				if (ReportXml == value)
				{
					ReportXml = !value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the report will display as Xml.
		/// </summary>
		public bool ReportXml
		{
			get => _xmlFileType;
			set
			{
				SetField(ref _xmlFileType, value, nameof(ReportXml));
				// Compare against the other flag rather than always setting it, otherwise each
				// setter would call the other without end.
				if (ReportJson == value)
				{
					ReportJson = !value;
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes this ViewModel.
		/// </summary>
		/// <returns>A Task for the asynchronous operation.</returns>
		[SuppressMessage("CodeQuality", "IDE0051", Justification = "Implementing abstract member.")]
		public async override Task Initialize()
		{
			await base.Initialize();
			LoadDeviceList();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Loads the device information from the server.
		/// </summary>
		[SuppressMessage("Blocker Bug", "S3168:\"async\" methods should not return \"void\"", Justification = "This will probably go away when the interacting class is refactored.")]
		private async void LoadDeviceList()
		{
			Message = Resources.DiscoveringDevices;
			using (OperationsInProgressIndicator.CreateOperation())
			{
				// Progress reports pass partial device lists to Update while resolution is still
				// running, so the list refreshes before the final result arrives.
				var devices = await ResolveDevices(
									Devices.Select(dev => dev.CreateModel()),
									new Progress<List<DeviceModel>>(Update));

				if (devices.Any())
				{
					// Status message for the user
					Message = Resources.ReadingDeviceInformation;

					// Any single device with an error marks the whole set as partly missing; those
					// devices are still shown but not scanned.
					if (devices.Any(device => device.OperationError != null))
					{
						DevicesNotFound = true;
					}

					Update(devices);

					// Status message for the user
					Message = Resources.ScanningDevices;

					foreach (var device in devices)
					{
						UpdateConnection(device);

						if (device.OperationError == null)
						{
							// Only devices resolved without error are handed to the scan service (none
							// once a reject has disposed it while discovery ran).
							_scanService?.AddDevice(device);
						}
					}

					// Status message for the user
					Message = Resources.ReadyToCreateAReport;

					if (DevicesNotFound)
					{
						// If there was an error getting the devices, report it to the user.
						Message += Resources.SomeOfTheSelectedDevicesWereNotFoundOrErrors;
					}

					// Counts come from the view list, not from the resolved list, so devices that
					// failed to resolve are still counted. Example: 3 selected devices with 2, 0
					// and null attached give NumberOfDevices 3 and NumberOfAttachedDevices 2.
					NumberOfDevices = Devices.Count;
					NumberOfAttachedDevices = Devices.Sum(model => model.ConnectedDevices?.Count() ?? 0);
				}
				else
				{
					Message = Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
					DevicesNotFound = true;
				}
			}

			// Raised after the using block so the busy state has already ended when the UI and the
			// command's CanExecute are re-evaluated.
			FirePropertyChangedExplicit("OperationInProgress");
			PrimaryOperationCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Applies updated device data to the proper devices in the list.
		/// </summary>
		/// <param name="deviceList">The list of devices to update.</param>
		private void Update(List<DeviceModel> deviceList)
		{
			foreach (var model in deviceList)
			{
				foreach (var dev in Devices)
				{
					if (dev.Update(model))
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Update the status of a device in this view model to reflect its current state.
		/// </summary>
		/// <param name="device">The device corresponding to the entry in this ViewModel.</param>
		private void UpdateConnection(DeviceModel device)
		{
			foreach (var dev in Devices)
			{
				if (dev.Update(device))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Performs the action prompting the user to save the file to disk.
		/// </summary>
		/// <returns>A Task for the asynchronous operation.</returns>
		[SuppressMessage("CodeQuality", "ACR3006:Line is too long", Justification = "String literals should be resources")]
		[SuppressMessage("General Bugs", "S2234:Arguments to method \"Concat\" should be reordered", Justification = "This is consistent with how we format our messages.")]
		[SuppressMessage("CodeQuality", "ACR4002:Line is too long", Justification = "Avoiding nesting test blocks.")]
		protected override async Task OperationImplementation(INetworkService service)
		{
			// Loops only when a write failed with an IOException and the user agreed to pick
			// another file; every other path completes and leaves.
			bool retry;
			do
			{
				retry = false;
				var scanDialog = new SaveFileViewModel { Message = Resources.SelectSaveFile };
				scanDialog.Heading = Heading;
				// Only one filter is offered, matching the selected format; XML is checked first,
				// and the any-file filter is reached only if neither flag is set.
				scanDialog.Filters = new List<FileViewModel.FileFilter>
				{
					ReportXml ? new FileViewModel.FileFilter(Resources.XmlFile, ".xml") :
					ReportJson ? new FileViewModel.FileFilter(Resources.JsonFile, ".json") :
					new FileViewModel.FileFilter(Resources.SelectAnyFile, "*"),
				};

				if (!await Broadcast(scanDialog))
				{
					Complete(false);
				}
				else
				{
					// The chosen extension is stripped and the exporters add their own, so a file
					// named report.txt is saved as report.json or report.xml.
					var filePath = Path.Combine(Path.GetDirectoryName(scanDialog.ChosenFile), Path.GetFileNameWithoutExtension(scanDialog.ChosenFile));

					// Create and save out a report of the products
					ReportFile exportFile = new ReportFile();
					exportFile.LauncherHost = Dns.GetHostName();
					exportFile.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
					exportFile.CreateDate = DateTime.Now;
					// Devices are snapshotted into fresh models, so the report reflects the list
					// at the moment of saving.
					exportFile.Devices = Devices.Select(d => d.CreateModel()).ToList();

					try
					{
						if (ReportXml)
						{
							await ExportToXmlAsync(filePath, exportFile);
						}
						else
						{
							await ExportToJsonAsync(filePath, exportFile);
						}

						Complete(true);
					}
					catch (IOException ioe)
					{
						var ynViewModel = new YesNoPromptViewModel { Message = string.Format(Resources.FailureToWriteTheReportDueTo0WouldYouLikeTo, ioe.Message) };
						ynViewModel.Heading = Heading;

						if (!await Broadcast(ynViewModel))
						{
							Complete(false);
						}
						else
						{
							// Let the user choose the file again.
							retry = true;
						}
					}
					catch (Exception ex)
					{
						var messageDialog = new InformationalMessageViewModel();
						messageDialog.Heading = Heading;
						messageDialog.Message = Resources.FailureToWriteTheReport;
						await Broadcast(messageDialog);
						Complete(false);
					}
				}
			}
			while (retry);
		}

		/// <summary>
		/// Exports the report to an XML file at the given path.
		/// </summary>
		/// <param name="filePath">The path to the file to export to.</param>
		/// <param name="export">The report file to export.</param>
		/// <returns>A Task for the asynchronous operation.</returns>
		[SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "There are too many possible exceptions from exporting to an xml document.")]
		private static async Task ExportToXmlAsync(string filePath, ReportFile export)
		{
			var settings = new XmlWriterSettings { Indent = true, Async = true };
			using (var writer = XmlWriter.Create(filePath + ".xml", settings))
			{
				var serializer = new DataContractSerializer(typeof(ReportFile));
				serializer.WriteObject(writer, export);

				await writer.FlushAsync().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Exports the report to a JSON file at the given path.
		/// </summary>
		/// <param name="filePath">The path to the file to export to.</param>
		/// <param name="export">The report file to export.</param>
		/// <returns>A Task for the asynchronous operation.</returns>
		[SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "There are too many possible exceptions from exporting to an xml document.")]
		private static async Task ExportToJsonAsync(string filePath, ReportFile export)
		{
			// FileMode.Create replaces an existing file, so an older report of the same name is
			// overwritten.
			using (var fileStream = File.Open(filePath + ".json", FileMode.Create))
			{
				using (var writer = new StreamWriter(fileStream))
				{
					var serializer = JsonSerializer.CreateDefault();
					serializer.Serialize(writer, export);

					// The StreamWriter must be flushed before it is disposed and before the file
					// stream flush, otherwise buffered text may not yet be in the file; both come
					// before the writer's dispose, which closes the file stream.
					await writer.FlushAsync().ConfigureAwait(false);
					await fileStream.FlushAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Rejects this action, cancelling the device scan if it is still running.
		/// </summary>
		/// <returns>A task to await while the operation is performed.</returns>
		[SuppressMessage("Blocker Bug", "S2478:\"async\" method should not return \"void\"", Justification = "Since we don't get to wait on this we need to set the flag here immediately.")]
		protected override async Task DoReject()
		{
			await CancelOperation();
		}

		/// <summary>
		/// Cancels a running device scan and completes this action.
		/// </summary>
		/// <returns>A task to await while the operation is performed.</returns>
		private async Task CancelOperation()
		{
			// When no operation is running there is nothing to cancel, and rejecting completes the
			// action as successful.
			if (OperationsInProgressIndicator.IsBusy)
			{
				_cancelSrc.Cancel();

				// Dispose of our _scanService, since the scan is cancelled (an earlier reject may
				// have done so already)
				_scanService?.Dispose();
				_scanService = null;

				// Wait until the running operation has finished.
				await OperationsInProgressIndicator.WaitForComplete();
				Complete(false);
			}
			else
			{
				Complete(true);
			}
		}

		#endregion
	}
}
