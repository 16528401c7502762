using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Designer.VisionPro.Internal.Devices;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System;
using System.Collections.Generic;
using System.Threading;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Imaging;
using Cognex.Designer.Imaging.Internal;
using Cognex.Designer.Imaging.Playback;

namespace Cognex.Designer.VisionPro
{
	[Parameter(typeof(Resources), 0f, "FrameGrabber", "Camera", typeof(string), "", "VProFrameGrabber")]
	[ParameterLink("VideoFormat", "FrameGrabber")]
	[Parameter(typeof(Resources), 1f, "VideoFormat", "VideoFormat", typeof(string), "", "VProVideoFormat")]
	[Category(typeof(Resources), "Cameras", "Camera")]
	[Managed]
	[DisplayName(typeof(Resources), "Basic")]
	[TypeName("VisionProCamera")]
	public class VisionProCamera : ImageDeviceCore, IBrowsableObject, IAddressableObject, IApplicationComponent, IInternalObjectAccess, INotifyProjectComponent, IProjectComponent, IVisionProAcqDevice
	{
		#region Fields.

		/// <summary>
		/// Raised when the parameter values for the object are changed either on the device or by some external source.
		/// </summary>
		/// <remarks>
		/// This event rasises the <see cref="IBrowsableObject.BrowsableDataChanged" /> event for the given object.
		/// </remarks>
		public event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;

		/// <summary>
		/// Gets a reference to the hardware that this object belongs to.
		/// </summary>
		protected readonly IVisionProHardware Hardware;

		/// <summary>
		/// Logger for this class.
		/// </summary>
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(VisionProCamera));

		/// <summary>
		/// This member variable contains the value of the <see cref="Acq" /> property.
		/// </summary>
		protected ICogAcqFifo _acq;

		/// <summary>
		/// The details of the tags that are availble on this camera.
		/// </summary>
		private CameraTagDetail[] _detail;

		/// <summary>
		/// Set once a connection to the camera has been attempted.
		/// </summary>
		private bool _useSavedAcqInSim;

		/// <summary>
		/// Set once the event handlers of this object have been attached.
		/// </summary>
		private bool _eventsAttached;

		/// <summary>
		/// This member variable contains the value of the <see cref="NumberPending"/> property.
		/// </summary>
		private int _numPending;

		/// <summary>
		/// This member variable contains the value of the <see cref="NumberReady"/> property.
		/// </summary>
		private int _numReady;

		/// <summary>
		/// This member variable contains the values of the <see cref="FrameGrabber"/> property.
		/// </summary>
		private string _frameGrabber;

		/// <summary>
		/// This member variable contains the values of the <see cref="VideoFormat"/> property.
		/// </summary>
		private string _videoFormat;

		#endregion

		#region Constructors.

		/// <summary>
		/// Constructs a new <see cref="VisionProCamera"/> that will use the given hardware to communicate with
		/// the physical device that it represents.
		/// </summary>
		/// <param name="hardware">The hardware that represents the communication interface supplied by the physical
		/// hardware.</param>
		/// <exception cref="ArgumentNullException">hardware is a null reference</exception>
		public VisionProCamera(IVisionProHardware hardware)
		{
			if (hardware == null)
				throw new ArgumentNullException(nameof(hardware));
			this.Hardware = hardware;

			this.AttachEvents();
		}

		#endregion

		[Saved]
		public virtual ICogAcqFifo Acq
		{
			get { return this._acq; }
			set
			{
				lock (this.Lock)
				{
					var old = _acq;
					// SetBackingField returns false when the same FIFO is assigned again, so
					// handlers are never attached twice to one FIFO.
					if (!this.SetBackingField(ref this._acq, value))
						return;

					// Handlers come off the old FIFO before they go on the new one, so a replaced
					// FIFO no longer drives this camera's scripts or events.
					if (old != null)
					{
						old.Overrun -= Acq_Overrun;
						old.Complete -= Acq_Complete;
						old.Changed -= Acq_Changed;
						old.MovePart -= Acq_MovePart;
						old.Flushed -= Acq_Flushed;
					}

					if (_acq != null)
					{
						_acq.Changed += Acq_Changed;
						_acq.Complete += Acq_Complete;
						_acq.Overrun += Acq_Overrun;
						_acq.MovePart += Acq_MovePart;
						_acq.Flushed += Acq_Flushed;
					}
				}

				// This runs outside the lock and only once Handle is set. It copies the port id
				// and video format from the new FIFO back into the saved FrameGrabber and
				// VideoFormat properties.
				if (this.Handle != null)
					this.SetUpVideoFormat();
			}
		}

		[Published]
		public double Exposure
		{
			get
			{
				// With no FIFO or no exposure parameters the getter returns 0 rather than
				// throwing.
				var ownedExposureParams = this.Acq?.OwnedExposureParams;
				if (ownedExposureParams == null)
					return 0;
				try
				{
					Monitor.Enter(this.Lock);
					return this.Acq.OwnedExposureParams.Exposure;
				}
				finally
				{
					Monitor.Exit(this.Lock);
				}

			}
			set
			{
				// Changes smaller than 1e-07 are ignored, so writing back the value just read
				// raises no PropertyChanged. Without a FIFO or exposure parameters the write is
				// dropped without notice.
				if (Math.Abs(value - this.Exposure) > 1e-07)
				{
					var camAcq = Acq;
					if (camAcq != null)
					{
						var exposureParams = camAcq.OwnedExposureParams;
						if (exposureParams != null)
						{
							Acq.OwnedExposureParams.Exposure = value;
							this.OnPropertyChanged("Exposure");
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets an identifier for the software interface that the <see cref="VisionProCamera" /> should connect to in order
		/// to receive image data.
		/// </summary>
		[Saved]
		public string FrameGrabber
		{
			get { return this._frameGrabber; }
			set { this._frameGrabber = value; }
		}

		/// <summary>
		/// Gets the number of images that have been acquired but not yet placed in the completed buffers via 
		/// <see cref="BeginAcquire" />/<see cref="EndAcquire" />.
		/// </summary>
		[Published]
		public int NumberPending
		{
			get { return this._numPending; }
		}

		/// <summary>
		/// Gets the current number of images placed in the completed buffers via <see cref="BeginAcquire" />/
		/// <see cref="EndAcquire" />. 
		/// </summary>
		[Published]
		public int NumberReady
		{
			get { return this._numReady; }
		}

		public object SyncObject => Lock;

		/// <summary>
		/// Gets or sets the current trigger mode of the camera.
		/// </summary>
		[Published]
		public CogAcqTriggerModelConstants TriggerModel
		{
			get
			{
				var ownedTriggerParams = this.Acq?.OwnedTriggerParams;
				if (ownedTriggerParams == null)
					return default(CogAcqTriggerModelConstants);
				else
					return ownedTriggerParams.TriggerModel;
			}
			set
			{
				lock (this.Lock)
				{
					this.SetTriggerMode(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the video format used for acquisition.
		/// </summary>
		[Saved]
		public string VideoFormat
		{
			get { return this._videoFormat; }
			set { this._videoFormat = value; }
		}

		/// <summary>
		/// Called after the item is added
		/// </summary>
		public void Added()
		{
		}

		/// <summary>
		/// Called just prior to an item being added
		/// </summary>
		public void Adding()
		{
		}

		/// <summary>
		/// Starts an acquisition asynchronously.
		/// </summary>
		/// <returns>An acquisition ticket.</returns>
		[Published]
		public int BeginAcquire()
		{
			try
			{
				Monitor.Enter(this.Lock);
				return this.Acq.StartAcquire();
			}
			finally
			{
				Monitor.Exit(this.Lock);
			}
		}

		/// <summary>
		/// Completes an acquisition outstanding via a call to the <see cref="BeginAcquire" /> method once an image is 
		/// received.
		/// </summary>
		/// <param name="requestedTicket">The acquisition ticket obtained via <see cref="BeginAcquire" />.</param>
		[Published]
		public void EndAcquire(int requestedTicket = -1)
		{
			this.CompleteAcquire(requestedTicket);
		}

		[Published]
		public void Flush()
		{
			// Without a connected frame grabber there is nothing to flush.
			if (this.Acq?.FrameGrabber == null)
				return;

			if (Logger.IsTraceEnabled)
				Logger.Trace("{0} Flushing acquisition queue", this.Handle.Name);

			lock (this.Lock)
			{
				// disable the trigger while flushing and enable it again afterwards
				this.Acq.OwnedTriggerParams.TriggerEnabled = false;

				try
				{
					this.Acq.Flush();
				}
				finally
				{
					this.Acq.OwnedTriggerParams.TriggerEnabled = true;
				}
			}
		}

		/// <summary>
		/// Returns the physical data present on this object
		/// </summary>
		/// <param name="parent">The parent over which to search for more data otherwise if null search the current object for
		///   matching port names.</param>
		/// <returns>An array of tag address objects representing the available tags</returns>
		public IEnumerable<TagAddress> GetChildren(TagAddress parent)
		{
			// Without a FIFO an empty list is returned and nothing is cached.
			if (Acq == null)
				return new TagAddress[0];

			// The tag list is built once and cached. Later changes to the FIFO do not rebuild it.
			return this._detail ??
				   (this._detail = CameraUtilities.ListAvailableData(Acq));
		}

		/// <summary>
		/// Returns a reference to the internal object represented by this object
		/// </summary>
		/// <returns>An internal object reference or null if this object instance has no internal representation</returns>
		public object GetInternalObject()
		{
			return Acq;
		}

		public ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
		{
			return AddressableObjectHelper.IndividualGroupRead(readParameters, this);
		}

		public ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
		{
			return AddressableObjectHelper.IndividualGroupWrite(writeParameters, this);
		}

		/// <summary>
		/// Determines if the given Tag has a block of children associated with it
		/// </summary>
		/// <param name="parent">The parent to search for children</param>
		/// <returns>True if the object has more sub-objects (that can be determined by GetChildren), false if not</returns>
		public bool HasChildren(TagAddress parent)
		{
			// Only the root, a null parent, has children, so the tree is one level deep.
			return parent == null;
		}

		public object Read(ReadParameter parameter)
		{
			var simple = VisionProCommands.GetCameraFeature(this, parameter.Path);
			double d;
			// Numeric feature strings come back as double, for example "12.5" becomes 12.5.
			// Anything else is returned as a string.
			if (double.TryParse(simple, out d))
				return d;
			else
				return simple;
		}

		/// <summary>
		/// Called after the item is removed
		/// </summary>
		public void Removed()
		{
			// Clearing the FIFO detaches every handler from it through the Acq setter.
			this.Acq = null;
		}

		/// <summary>
		/// Called just before the item is removed
		/// </summary>
		public void Removing()
		{
		}

		public void Write(WriteParameter parameter)
		{
			lock (this.Lock)
			{
				// A bool is written as bool.TrueString or bool.FalseString. A null value is
				// skipped without notice.
				if (parameter.Value is bool)
					VisionProCommands.SetCameraFeature(this, parameter.Path,
													 Convert.ToBoolean(parameter.Value) ? bool.TrueString : bool.FalseString);
				else if (parameter.Value != null)
					VisionProCommands.SetCameraFeature(this, parameter.Path, parameter.Value.ToString());
			}
		}

		/// <summary>
		/// Waits for the requested acquisition to complete and publishes the acquired image and its timestamp
		/// on the outputs of this item.
		/// </summary>
		/// <param name="requestedTicket">The acquisition ticket obtained via <see cref="BeginAcquire" />.</param>
		protected virtual void CompleteAcquire(int requestedTicket = -1)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("{0} Completing acquisition", this.Handle.Name);

			long timestamp = -1;
			ICogImage image = null;

			try
			{
				Monitor.Enter(this.Lock);

				// A RequestedTicket of -1 is the default when no ticket from BeginAcquire is
				// given.
				var info = new CogAcqInfo() { RequestedTicket = requestedTicket };
				image = Acq.CompleteAcquireEx(info);
				timestamp = info.TimeStamp;
			}
			catch (Exception e)
			{
				// On a timeout the queue is flushed before rethrowing, so images left over from
				// that acquisition are discarded.
				if (e is CogAcqTimeoutException)
					Acq.Flush();

				// always log the exception
				Logger.ErrorException("Error completing acquisition on " + this.Handle.Name, e);

				throw;
			}
			finally
			{
				// The outputs are updated in the finally block, so a failed acquisition still
				// publishes its result: a null image and a timestamp of -1.
				Monitor.Exit(this.Lock);

				this.Outputs.Update("Image", image);
				this.Outputs.Update("Timestamp", timestamp);
			}

			// This runs only after a successful completion, because the catch rethrows.
			this.RunScript("AcquisitionComplete", new object[] { image });

			if (Logger.IsTraceEnabled)
				Logger.Trace("{0} Registering automation event", this.Handle.Name);
		}

		protected override void ExecuteBlock()
		{
			// An acquisition already in progress is not started or completed a second time.
			if (this.IsAcquiringImage)
				return;

			// Only Manual mode starts an acquisition here. In the other modes the hardware
			// triggers it, and this block only waits for the result.
			if (this.TriggerModel == CogAcqTriggerModelConstants.Manual)
				this.ManualAcquire();

			else if (this.TriggerModel == CogAcqTriggerModelConstants.FreeRun)
				this.CompleteAcquire();

			else if (this.TriggerModel == CogAcqTriggerModelConstants.Auto)
				this.CompleteAcquire();

			else if (this.TriggerModel == CogAcqTriggerModelConstants.Semi)
				this.CompleteAcquire();
		}

		protected override ScriptablePoint[] GetScriptPoints()
		{
			var callbackOverrun = new ScriptablePoint("AcquisitionOverrun",
													  Resources.ScriptThatRunsOnAcquisitionOverrun);

			var callbackAcquired = new ScriptablePoint("AcquisitionComplete",
													   Resources.ScriptThatRunsOnAcquisitionComplete,
													   new[]
													   {
														   new ArgumentDescriptor("Image",
																				  typeof(ICogImage)),
													   });

			var callbackHardware = new ScriptablePoint("FrameRate",
													   Resources.
														   ScriptThatRunsWhenAcquisitionIsStarted,
													   new[]
													   {
														   new ArgumentDescriptor(
															   "NumberPending", typeof(int)),
														   new ArgumentDescriptor("NumberReady",
																				  typeof(int)),
													   });

			// Script names here must match the names passed to RunScript: AcquisitionOverrun,
			// FrameRate and AcquisitionComplete.
			return new[] { callbackOverrun, callbackHardware, callbackAcquired };
		}

		/// <summary>
		/// Gets the unique ID of this device. Two devices of the same type but configured differently should not be
		/// considered the same in simulation.
		/// </summary>
		protected override string GetUID()
		{
			// The order matters here. A connected FIFO gives a port-based id. A FIFO that exists
			// or was loaded from saved settings gets the hash code added, so differently
			// configured devices on one grabber stay distinct. Before any load, only the grabber
			// name is known.
			if (String.IsNullOrEmpty(this.FrameGrabber))
				return String.Format(Resources.NoSelectedFramegrabber0, this.GetHashCode());

			if (this.Acq?.FrameGrabber != null)
				return CameraPort.GetPortId(Acq.FrameGrabber, Acq.CameraPort);

			if (this._useSavedAcqInSim || this.Acq != null)
				return this.FrameGrabber + "+" + this.GetHashCode();

			// the Acq hasn't been loaded, so only the frame grabber name is known
			return this.FrameGrabber;
		}

		protected override bool InternalCheck()
		{
			return this.InternalIsConnected();
		}

		protected override void InternalConnect()
		{
			// This is set before the FIFO is created, so GetUID treats the device as having a FIFO
			// even if creation fails.
			this._useSavedAcqInSim = true;

			if (this.Acq == null && !String.IsNullOrEmpty(this.FrameGrabber))
			{
				// Get the video format if the video format has not already been set
				var camPort = Hardware.GetCameraPort(this.FrameGrabber);
				// When no video format is saved, the first one the port offers is used. If the
				// port offers none, VideoFormat stays empty.
				if (String.IsNullOrEmpty(this.VideoFormat))
				{
					if (camPort.VideoFormats.Length > 0)
						this.VideoFormat = camPort.VideoFormats[0];
				}

				// A FIFO is created only when none exists yet. A FIFO restored from saved settings
				// is kept as it is.
				this.Acq = this.Hardware.CreateFifo(this.FrameGrabber, this.VideoFormat);
			}

			this.OnPropertyChanged("Acq");

			// A local copy guards against the last subscriber detaching between the check and the
			// call.
			var temp = this.BrowsableDataChanged;
			if (temp != null)
				temp(this, new BrowsableDataChangedEventArgs(this));

			base.InternalConnect();
		}

		protected override void InternalDisconnect()
		{
			try
			{
				// Stopping the trigger before flushing keeps new frames from arriving during the
				// flush. Failures here are ignored, so the disconnect always completes.
				lock (this.Lock)
				{
					if (this.Acq?.FrameGrabber != null)
					{
						if (this.Acq.OwnedTriggerParams != null)
						{
							// stop the camera
							this.Acq.OwnedTriggerParams.TriggerEnabled = false;
						}

						this.Acq.Flush();
					}
				}
			}
			catch
			{
				// errors while stopping the camera or flushing the queue are ignored
			}
			OnPropertyChanged("Acq");
			base.InternalDisconnect();
		}

		protected override Type InternalGetSimulationType()
		{
			return typeof(ImageFileCamera);
		}

		/// <summary>
		/// Connected means the FIFO exists and has a frame grabber.
		/// </summary>
		protected override bool InternalIsConnected()
		{
			return this.Acq?.FrameGrabber != null;
		}

		protected override void ManualAcquire()
		{
			lock (this.Lock)
			{
				if (!this.IsConnected)
					throw new Exception(String.Format("Unable to acquire images from {0} because it's not connected to any frame grabber", this.Name));

				// The value returned here is the acquisition ticket. Monitor is re-entrant, so
				// CompleteAcquire can take the same lock while it is already held here.
				var timestamp = this.Acq.StartAcquire();
				this.CompleteAcquire(timestamp);
			}
		}

		protected override void OnRegisterComplete()
		{
			base.OnRegisterComplete();
			this.SetUpOutputs();
		}

		protected override void OnSimulationValueLoaded(NamedOutput namedOutput)
		{
			base.OnSimulationValueLoaded(namedOutput);

			if (namedOutput.Name == "Image")
			{
				// For example, with an ROI at X=100 and Y=50, root point (100,50) maps to pixel
				// (0,0). Simulated images then line up with the cropped coordinates of the live
				// camera.
				var image = (ICogImage)namedOutput.Value;

				if (this.Acq?.OwnedROIParams == null)
					return;

				int roiX, roiY, roiWidth, roiHeight;
				this.Acq.OwnedROIParams.GetROIXYWidthHeight(out roiX, out roiY, out roiWidth, out roiHeight);

				var transform = new CogTransform2DLinear { TranslationX = -roiX, TranslationY = -roiY };
				image.PixelFromRootTransform = transform;
			}
		}

		/// <summary>
		/// Sets up the output settings.
		/// </summary>
		protected virtual void SetUpOutputs()
		{
			// add each one defined by the descriptor
			foreach (var output in CameraDefinition.GetRequiredOutputs())
				this.Outputs.Add(output.Name, output.TagName, output.DataType, output.OutputMode);

			// initially undefined
			this.Outputs.Update("Timestamp", -1);
		}

		/// <summary>
		/// Sets the trigger mode of the camera.
		/// </summary>
		/// <param name="triggerMode">A <see cref="CogAcqTriggerModelConstants"/> value that specifies the new trigger mode.</param>
		protected void SetTriggerMode(CogAcqTriggerModelConstants triggerMode)
		{
			if (this.Acq == null)
				return;

			if (Logger.IsTraceEnabled)
				Logger.Trace("Setting trigger mode on {0}", this.Handle.Name);

			lock (this.Lock)
			{
				// The caller may already hold the lock. Monitor is re-entrant, so taking it again
				// here does not deadlock.
				this.Acq.OwnedTriggerParams.TriggerModel = triggerMode;
			}
		}

		#region Private functions.

		private void Acq_Changed(object sender, CogChangedEventArgs e)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("Data changed event from {0}, flags: {1}", this.Name, e.GetStateFlagNames(sender));
		}

		private void Acq_Complete(object sender, CogCompleteEventArgs e)
		{
			Logger.Trace("Complete event");

			this.UpdateFifoState();
			// The argument order matches the FrameRate script point: NumberPending first, then
			// NumberReady.
			this.RunScript("FrameRate", new object[] { NumberPending, NumberReady });

			// In Manual mode the acquired event is left to the ManualAcquire path. Any other mode
			// raises it here, once for each completed image.
			if (this.TriggerModel != CogAcqTriggerModelConstants.Manual)
			{
				Logger.Trace("FrameRate event");

				this.RaiseAcquiredEvent();
			}
		}

		private void Acq_Flushed(object sender, EventArgs e)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("Acquisition engine flushed for {0}", this.Name);
		}

		private void Acq_MovePart(object sender, CogMovePartEventArgs e)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("{0} was moved", this.Name);
		}

		private void Acq_Overrun(object sender, CogOverrunEventArgs e)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("Acquisition on {0} is overrunning", this.Name);

			RunScript("AcquisitionOverrun");
			this.RaiseOverrunEvent();
		}

		private void SetUpVideoFormat()
		{
			this.OnPropertyChanged("Acq");

			if (this.Acq != null)
			{
				if (this.Acq.FrameGrabber != null)
					this.FrameGrabber = CameraPort.GetPortId(this.Acq.FrameGrabber, this.Acq.CameraPort);

				this.VideoFormat = Acq.VideoFormat;
			}

			this.NotifyUniqueIdentifierChanged();
		}

		/// <summary>
		/// Sets the exposure on the acquisition FIFO.
		/// </summary>
		/// <param name="exposure">The new exposure.</param>
		private void SetExposureParam(double exposure)
		{
			if (Logger.IsTraceEnabled)
				Logger.Trace("Setting exposure on {0}", this.Handle.Name);

			lock (this.Lock)
			{
				this.Acq.OwnedExposureParams.Exposure = exposure;
			}
		}

		private void AttachEvents()
		{
			// The guard keeps the EnabledChanged handler from being attached twice.
			if (this._eventsAttached)
				return;

			this._eventsAttached = true;
			this.EnabledChanged += this.VisionProCamera_EnabledChanged;
		}

		private void UpdateFifoState()
		{
			Logger.Trace("Updating acquisition state");

			try
			{
				// A return inside the try still releases the lock through the finally block. In
				// that case no property notifications are raised.
				Monitor.Enter(this.Lock);

				// get the states
				if (this.Acq == null)
				{
					Logger.Trace("No acquisition is occuring");
					return;
				}

				bool overrun;
				// GetFifoState writes the counts straight into the backing fields of NumberPending
				// and NumberReady.
				this.Acq.GetFifoState(out this._numPending, out this._numReady, out overrun);
			}
			finally
			{
				Monitor.Exit(this.Lock);
			}

			// The lock has been released before listeners are notified.
			this.OnPropertyChanged("NumberPending");
			this.OnPropertyChanged("NumberReady");

			Logger.Trace("Firing acquisition base events");
		}

		#endregion

		/// <summary>
		/// Flushes the acquisition queue when the camera is enabled.
		/// </summary>
		private void VisionProCamera_EnabledChanged(object sender, System.EventArgs e)
		{
			// Images queued while the camera was disabled are discarded when it is enabled again.
			// A flush failure is only logged, so enabling still succeeds.
			if (this.Enabled)
			{
				try
				{
					this.Flush();
				}
				catch (Exception error)
				{
					Logger.WarnException("Failed to flush camera queue", error);
				}
			}
		}
	}
}
