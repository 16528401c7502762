/*
 * A sequence block bound to an In-Sight spreadsheet device, with a single Image input pin and a
 * record of which execution device serves it. When the Image pin is connected, the block walks the
 * links back to their origin. It asks the originating block, if that block implements IGetDevice,
 * for a device name and stores it as SelectedDevice, then refreshes the device. It then watches
 * every pin in that chain, so later rewiring repeats the lookup. Events from the host, the device
 * service and the deployment service disconnect on shutdown, clear a device that has left the
 * project and apply the timeout once loading ends.
 */
using Cognex.Designer.Remote;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.Implementation;
using System.Security.Cryptography;
using Cognex.InSight;

namespace Cognex.Designer.InSight
{
	[DisplayName(typeof(Properties.Resources), "InSightVisionToolBlock")]
	[Category(typeof(Properties.Resources), "Vision")]
	[TypeName("SheetBlock")]
	[Description(typeof(Properties.Resources), "ConfigureVisionToolsInAnInSightSpreadsheet")]
	[FixedPinConfiguration]
	public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, IApplicationComponent, INotifyProjectComponent, IProjectComponent, IProtectable, IEncryptable, ISharedResourceComponent
	{
		private static readonly Cognex.Diagnostics.Logging.ILogger logger;
		private readonly IHostApplication hostApplication;
		private readonly DeviceService deviceService;
		private readonly IDeploymentService deploymentService;
		private readonly ISheetDataService sheetDataService;
		private readonly IRemoteConnectionService remoteConnectionService;
		private readonly Reference<ISpreadsheetExecutionDevice> deviceReference;
		private bool isShuttingDown;
		private bool isInitialized;
		private bool isSaveRequired;
		private bool isLocked;
		private bool isLoaded;
		private long defaultTimeout;
		private ISpreadsheetExecutionDevice executionDevice;
		private readonly EncryptionProvider encryptionProvider;
		private string deviceName;
		private bool isEncrypted;
		private static int displayResultsTimeout;
		private string sheetName;
		private NamedBinaryData[] autoTuneModelData;
		private SpreadsheetConfig spreadsheetConfig;
		private InSightImageProperties imageProperties;
		private NamedCell[] namedCells;
		private string sheetFilePath;
		private string encryptedSpreadsheetData;
		private bool isConnected;
		private SolmetorInSight inSightDevice;
		private bool isLoadComplete;
		private Sequence sequence;
		private readonly List<string> pendingNames;
		private readonly Hashtable objectTable;
		private ProtectionChangedEventHandler protectionChangedHandler;

		/// <summary>
		/// Reads and writes the static Spreadsheet.DisplayResultsTimeout, so every block in the
		/// process shares one value.
		/// </summary>
		public static int DisplayResultsTimeout
		{
			get { return Spreadsheet.DisplayResultsTimeout; }
			set { Spreadsheet.DisplayResultsTimeout = value; }
		}

		public InSightToolBlock(IRemoteConnectionService connectionService, DeviceService deviceService,
			IHostApplication application, IDeploymentService deploymentService, ISheetDataService sheetDataService)
		{
			this.deviceReference = new Reference<ISpreadsheetExecutionDevice>((IRegister)null);
			this.isInitialized = true;
			// -1 is the starting value that OnDeploymentLoaded copies into Timeout when the
			// deployment finishes loading.
			this.defaultTimeout = -1;
			// AES encryption, with HMACMD5 supplied as the keyed hash type argument.
			encryptionProvider = new EncryptionProvider(new AesEncryptionService<HMACMD5>());
			pendingNames = new List<string>();
			objectTable = new Hashtable();

			using (this.TraceFunction(nameof(InSightToolBlock)))
			{
				this.hostApplication = application;
				this.deviceService = deviceService;
				this.deploymentService = deploymentService;
				this.remoteConnectionService = connectionService;
				this.sheetDataService = sheetDataService;
				Pin p = new GenericPin<Image>();
				p.Name = "Image";
				p.Type = typeof(Image);
				p.Parent = this;
				p.Value = null;
				p.IsInput = true;

				// The handlers are attached before Add, so if Add raises PinsAdded, the Image pin
				// itself gets its connection handlers.
				this.Inputs.PinsAdded += this.OnPinsAdded;
				this.Inputs.PinsRemoved += this.OnPinsRemoved;
				this.Inputs.Add(p.Name, p);

				// The cell list mirrors the Image pin: an input, read-only, non-tag cell whose
				// data type is Image.
				this.namedCells = new[] {
					new NamedCell{ Name = p.Name, DataType = "Image", IsInput = p.IsInput, IsOutput = !p.IsInput, IsTag = false, IsReadOnly = true }
				};
				this.NamedCells = this.namedCells;
				this.ImageProperties = InSightImageProperties.CreateImageProperties(true);

				// From here on, the block reacts to outside changes: its own rename, application
				// shutdown, changes to the device list and the deployment load.
				base.NameChanged += this.HandleBlockRenamed;
				this.hostApplication.ApplicationShuttingDown += this.OnApplicationShuttingDown;
				this.deviceService.CollectionChanged += this.OnChildComponentsChanged;
				this.deploymentService.Loaded += this.OnDeploymentLoaded;
			}
		}

		private void OnPinsRemoved(object c, PinsChangedEventArgs o)
		{
			// Removal mirrors OnPinsAdded handler for handler, so a pin taken off the block stops
			// reporting to it.
			foreach (Pin A in o.Pins)
			{
				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(A, "Connected", this.OnInputPinConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(A, "PinDisconnected", this.HandleInputConnected);
			}
		}

		private void OnPinsAdded(object c, PinsChangedEventArgs o)
		{
			// Weak handlers let a pin be collected without the block holding it alive through the
			// subscription.
			foreach (Pin A in o.Pins)
			{
				WeakEventManager<Pin, PinConnectionEventArgs>.AddHandler(A, "Connected", this.OnInputPinConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.AddHandler(A, "PinDisconnected", this.HandleInputConnected);
			}
		}

		private void HandleInputConnected(object c, PinConnectionEventArgs o)
		{
			// Only a change on the input named Image triggers Reconnect; other inputs are ignored.
			if (this.Inputs[o.Link.DestinationPath].Name == "Image")
			{
				this.Reconnect();
			}
		}

		private void OnInputPinConnectionChanged(object c, PinConnectionEventArgs o)
		{
			Pin pin = this.Inputs[o.Link.DestinationPath];

			// The match is by pin type rather than name, so any Image-typed input picks the device
			// again.
			if (pin.Type == typeof(Image))
			{
				this.UpdateSelectedDevice(pin);
			}
		}

		private void UpdateSelectedDevice(Pin pin)
		{
			IEnumerable<SequenceLink> links = SequenceHelper.GetLinksToOrigin(pin);

			// The last link returned by GetLinksToOrigin supplies the source block. If there are
			// no links or the source lacks IGetDevice, SelectedDevice keeps its old value, but the
			// refresh and the subscription still run.
			SequenceLink link = links.LastOrDefault();
			IBlock block = link != null
				 ? link.Source
				 : null;
			IGetDevice blockWithDevice = block as IGetDevice;

			if (blockWithDevice != null)
			{
				this.SelectedDevice = blockWithDevice.GetDevice(link.SourcePath);
			}

			this.RefreshDevice();

			this.SubscribeToLinks(links);
		}

		private void OnLinkConnectionChanged(object c, PinConnectionEventArgs o)
		{
			IEnumerable<SequenceLink> listOfLinks = SequenceHelper.GetLinksToOrigin((SequenceLink)o.Link);
			this.UnsubscribeOtherLinks(o, listOfLinks);
		}

		private void SubscribeToLinks(IEnumerable<SequenceLink> c)
		{
			foreach (SequenceLink o in c)
			{
				// A link with no destination yet gets a one-shot Connected handler, which
				// OnLinkConnected removes after it fires.
				if (o.Destination == null)
				{
					o.Connected += this.OnLinkConnected;
					continue;
				}

				// ignore self connections
				if (o.Destination == this)
				{
					continue;
				}

				Pin p = o.Destination.Inputs[o.DestinationPath];

				// Removing before adding leaves exactly one handler per pin when the same chain is
				// subscribed again after each reconnection.
				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(p, "PinDisconnected", this.OnLinkConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(p, "Connected", this.OnDestinationPinConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.AddHandler(p, "PinDisconnected", this.OnLinkConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.AddHandler(p, "Connected", this.OnDestinationPinConnectionChanged);
			}
		}

		private void OnLinkConnected(object c, EventArgs o)
		{
			SequenceLink p = c as SequenceLink;

			if (p == null || p.Destination == null)
			{
				return;
			}

			// The chain is rebuilt from the now-known destination pin, so the newly completed link
			// and everything behind it get subscribed.
			IEnumerable<SequenceLink> s = SequenceHelper.GetLinksToOrigin(p.Destination.Inputs[p.DestinationPath]);

			p.Connected -= this.OnLinkConnected;

			this.SubscribeToLinks(s);
		}

		private void UnsubscribeOtherLinks(PinConnectionEventArgs c, IEnumerable<SequenceLink> o)
		{
			foreach (SequenceLink p in o)
			{
				// The link whose event fired is skipped, and every other link in the chain loses
				// its watch handlers.
				if (c.Link == p)
				{
					continue;
				}

				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(p.Destination.Inputs[p.DestinationPath], "PinDisconnected", this.OnLinkConnectionChanged);
				WeakEventManager<Pin, PinConnectionEventArgs>.RemoveHandler(p.Destination.Inputs[p.DestinationPath], "Connected", this.OnDestinationPinConnectionChanged);
			}
		}

		private void OnDestinationPinConnectionChanged(object c, PinConnectionEventArgs o)
		{
			Pin i = o.Link.Destination.Inputs[o.Link.DestinationPath];
			this.UpdateSelectedDevice(i);
		}

		private void OnApplicationShuttingDown(object c, EventArgs o)
		{
			this.isShuttingDown = true;
			// The property is read once into a local, so the null check and the Disconnect call
			// act on the same instance.
			SolmetorInSight t = this.InSight;

			if (t != null)
			{
				t.Disconnect();
			}
		}

		private void OnChildComponentsChanged(object c, NotifyCollectionChangedEventArgs o)
		{
			bool foundSelectedDevice = false;

			// The cast exposes ChildComponents, and devices are matched by Handle.Name. Example:
			// with children Cam1 and Cam2 and Cam3 selected, no match is found and SelectedDevice
			// becomes null. An empty child list also clears it.
			foreach (IProjectComponent p in ((ProjectComponentContainer)this.deviceService).ChildComponents)
			{
				ISpreadsheetExecutionDevice k = p as ISpreadsheetExecutionDevice;

				if (k == null)
				{
					continue;
				}

				if (k.Handle.Name == this.SelectedDevice)
				{
					foundSelectedDevice = true;
					break;
				}
			}

			if (!foundSelectedDevice)
			{
				this.SelectedDevice = null;
			}
		}

		private void OnDeploymentLoaded(object c, EventArgs o)
		{
			// isLoaded marks that deployment loading has finished, and defaultTimeout (initially
			// -1) is then pushed into Timeout.
			this.isLoaded = true;
			this.Timeout = this.defaultTimeout;
		}

	}
}
