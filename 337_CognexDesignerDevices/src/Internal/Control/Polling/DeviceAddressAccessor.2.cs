using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	/// <summary>
	/// Accessor dedicated to work with a device address directly.
	/// </summary>
	public class DeviceAddressAccessor
	{
		#region fields

		private readonly IMemoryTag destinationTag;
		private readonly ILogger log;
		private readonly int updateRate;

		private string lastReadError;

		private double lastReadTime;
		private string lastWriteError;
		private AddressedSource source;

		#endregion fields

		#region constructor

		/// <summary>
		/// Creates an instance of <see cref="DeviceAddressAccessor"/>
		/// </summary>
		/// <param name="source">Source of device tag address</param>
		/// <param name="destinationTag">Destination tag</param>
		public DeviceAddressAccessor(AddressedSource source, IMemoryTag destinationTag, int updateRate)
		{
			log = LogManager.GetLogger(typeof (DeviceAddressAccessor));
			this.destinationTag = destinationTag;
			this.updateRate = updateRate;
			Source = source;
		}

		#endregion constructor

		#region events

		/// <summary>
		/// Raised when an async read operation is completed.
		/// </summary>
		public event EventHandler Read;

		/// <summary>
		/// Raised when an error occurs during async read operation.
		/// </summary>
		public event EventHandler ReadError;

		/// <summary>
		/// Raised when an sync read operation is completed.
		/// </summary>
		public event EventHandler ReadSync;

		/// <summary>
		/// Raised when an async write operation is completed.
		/// </summary>
		public event EventHandler Write;

		/// <summary>
		/// Raised when an error occurs during async write operation.
		/// </summary>
		public event EventHandler WriteError;

		/// <summary>
		/// Raised when an sync write operation is completed.
		/// </summary>
		public event EventHandler WriteSync;

		#endregion events

		#region properties

		/// <summary>
		/// Returns the connection state of the device
		/// </summary>
		public bool DeviceConnected
		{
			get { return Source.AddressableSource.IsConnected; }
		}

		/// <summary>
		/// Returns the name of the device.
		/// </summary>
		public string DeviceName
		{
			get { return Source.AddressableSource.Handle.ShortName; }
		}

		/// <summary>
		/// Returns the expected type of data
		/// </summary>
		public Type ExpectedDataType
		{
			get { return destinationTag.DataType; }
		}

		/// <summary>
		/// Returns the last read error. Do not set unless deriving from DeviceAddressAccessor.
		/// </summary>
		public string LastReadError
		{
			get { return lastReadError; }
			set
			{
				// The error time is stamped on every set, including a set to null, so
				// LastReadErrorTime marks the last change of the error and not only the last
				// failure.
				LastReadErrorTime = SystemClock.GetSystemMilliseconds();
				lastReadError = value;
			}
		}

		/// <summary>
		/// Returns the last write error. Do not set unless deriving from DeviceAddressAccessor.
		/// </summary>
		public string LastWriteError
		{
			get { return lastWriteError; }
			set
			{
				LastWriteErrorTime = SystemClock.GetSystemMilliseconds();
				lastWriteError = value;
			}
		}

		/// <summary>
		/// Returns the time of the last write request.
		/// </summary>
		public double LastWriteTime { get; private set; }

		/// <summary>
		/// Returns the path of the device tag address
		/// </summary>
		public string Path
		{
			get { return Source.SourcePath; }
		}

		/// <summary>
		/// Returns true if there are pending read requests.
		/// </summary>
		public bool ReadPending
		{
			get
			{
				// A zero or negative update rate turns polling off, so ReadPending stays false.
				if (updateRate <= 0) return false;
				return SystemClock.GetSystemMilliseconds()
				       > lastReadTime + updateRate;
			}
		}

		/// <summary>
		/// Number of recurrent errors during read operations.
		/// Do not set unless deriving from DeviceAddressAccessor.
		/// </summary>
		public int RecurrentReadErrorsCount { get; set; }

		/// <summary>
		/// Number of recurrent errors during write operations. 
		/// Do not set unless deriving from DeviceAddressAccessor.
		/// </summary>
		public int RecurrentWriteErrorsCount { get; set; }

		/// <summary>
		/// Returns true if there are pending write requests.
		/// </summary>
		public bool WritePending { get; private set; }

		/// <summary>
		/// Returns the value of the last write request.
		/// </summary>
		public object WriteValue { get; private set; }

		internal double LastReadErrorTime { get; private set; }

		internal double LastWriteErrorTime { get; private set; }

		#endregion properties

		#region create methods

		private AddressedSource Source
		{
			get { return source; }
			set
			{
				// Assigning the same source again returns early, so its handlers are never
				// subscribed twice.
				if (source == value)
					return;
				if (source != null)
				{
					// Handlers are detached from the old source before the field changes, so the
					// old source can no longer drive this accessor.
					source.SubscriptionValueUpdated -= source_UpdateRequested;
					source.TagValueChanged -= source_TagValueChanged;
				}
				
				source = value;
				// A null source leaves the accessor with no handlers. The Source-based members
				// then need a source to be set again before use.
				if (source == null)
					return;

				source.SubscriptionValueUpdated += source_UpdateRequested;
				source.TagValueChanged += source_TagValueChanged;
			}
		}

		/// <summary>
		/// Creates an instance of <see cref="ReadParameter"/> 
		/// based on device address and expected data type.
		/// </summary>
		/// <returns>A new <see cref="ReadParameter"/> instance.</returns>
		public ReadParameter CreateReadParameter()
		{
			var result = new ReadParameter();
			result.Path = Path;
			result.DataType = ExpectedDataType;
			return result;
		}

		/// <summary>
		/// Creates an instance of <see cref="WriteParameter"/> based on device address and expected data type.
		/// </summary>
		/// <returns>A new <see cref="WriteParameter"/> instance.</returns>
		public WriteParameter CreateWriteParameter()
		{
			var result = new WriteParameter {Path = Path, DataType = ExpectedDataType};
			// WriteValue is null when no write is queued, so this parameter then carries a null
			// value.
			result.Value = WriteValue;
			return result;
		}

		#endregion create methods

		#region methods

		/// <summary>
		/// Report that device sync read applied.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		/// <param name="value">The read value</param>
		public void ReadSyncApplied(object value)
		{
			if (log.IsTraceEnabled)
				log.Trace("Sync read succeeded on device tag {0}.", Path);

			// A sync read is applied even while a write is pending, unlike UpdateValue.
			Source.UpdateValue(value);
			RecurrentReadErrorsCount = 0;

			// The handler is copied to a local first, so an unsubscribe on another thread cannot
			// null it between the check and the call.
			var readSync = ReadSync;
			if (readSync != null)
				readSync(this, EventArgs.Empty);
		}

		/// <summary>
		/// Report that the read operation was made.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		public void SetUpdateTime()
		{
			lastReadTime = SystemClock.GetSystemMilliseconds();
		}

		/// <summary>
		/// Report that device async read error occured.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		/// <param name="errorMessage">Message of the encountered error.</param>
		public void UpdateReadError(string errorMessage)
		{
			// The count grows on each failure in a row. Any successful read, async or sync, resets
			// it to zero.
			RecurrentReadErrorsCount = RecurrentReadErrorsCount + 1;
			LastReadError = errorMessage;
			var readError = ReadError;
			if (readError != null)
				readError(this, EventArgs.Empty);
		}

		/// <summary>
		/// Updates the value.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		public void UpdateValue(object value)
		{
			// While a write is waiting, device reads are dropped so they cannot overwrite the tag
			// value the write is about to send. Once WriteApplied clears the flag, reads are
			// applied again.
			if (WritePending) return;
			Source.UpdateValue(value);

			RecurrentReadErrorsCount = 0;

			var read = Read;
			if (read != null)
				read(this, EventArgs.Empty);
		}

		/// <summary>
		/// Report that device async write error occured.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		/// <param name="errorMessage">Message of the encountered error.</param>
		public void UpdateWriteError(string errorMessage)
		{
			LastWriteError = errorMessage;
			// The count grows on each failure in a row. A successful async or sync write resets it
			// to zero.
			RecurrentWriteErrorsCount = RecurrentWriteErrorsCount + 1;
			var writeError = WriteError;
			if (writeError != null)
				writeError(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reports that device async write operation succeed.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		public void WriteApplied()
		{
			if (log.IsTraceEnabled)
				log.Trace("Write succeeded on device tag {0}.", Path);

			// WritePending is cleared only here. A write error leaves it set, so the same
			// WriteValue stays queued and reads stay blocked until a write succeeds.
			WritePending = false;
			WriteValue = null;
			RecurrentWriteErrorsCount = 0;

			var write = Write;
			if (write != null)
				write(this, EventArgs.Empty);
		}

		/// <summary>
		/// Report that device sync write applied.
		/// Do not use unless deriving from DeviceAddressAccessor.
		/// </summary>
		/// <param name="value">The written value</param>
		public void WriteSyncApplied(object value)
		{
			if (log.IsTraceEnabled)
				log.Trace("Sync write succeeded on device tag {0}.", Path);

			// A sync write pushes the written value back into the source. It does not clear
			// WritePending or WriteValue, so any queued async write is still pending.
			Source.UpdateValue(value);
			RecurrentWriteErrorsCount = 0;

			var writeSync = WriteSync;
			if (writeSync != null) writeSync(this, EventArgs.Empty);
		}

		#endregion methods

		#region event handlers

		private void source_TagValueChanged(object sender, EventArgs e)
		{
			// A change on the tag queues a write. Only the newest value is kept, so several
			// changes before the write is applied collapse into one write. WritePending is set
			// last, after WriteValue and LastWriteTime are already in place.
			WriteValue = Source.GetValue();
			LastWriteTime = SystemClock.GetSystemMilliseconds();
			WritePending = true;
		}

		private void source_UpdateRequested(object sender, EventArgs e)
		{
			var read = Read;
			// The source's update request is forwarded as a Read event only when there are
			// subscribers. Without them it is a no-op and no value changes.
			if (read == null) return;

			read(this, EventArgs.Empty);
		}

		#endregion event handlers
	}
}
