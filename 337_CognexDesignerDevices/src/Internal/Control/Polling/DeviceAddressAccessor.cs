/*
 * Ties one device address to a memory tag for a polling caller: it says when a read is due, holds
 * the value waiting to be written, and reports each outcome through events and error counters. A
 * change on the source tag stores the tag's current value and marks a write as pending. The caller
 * then builds a WriteParameter and reports back through WriteApplied or UpdateWriteError. Reads
 * follow the same path: ReadPending and SetUpdateTime set the timing, CreateReadParameter builds
 * the request, and UpdateValue or UpdateReadError takes the result. While a write is pending,
 * plain read results are dropped.
 */
using System;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Devices.Internal.Control.Polling
{
	public class DeviceAddressAccessor
	{
		/// <summary>
		/// Supplies ExpectedDataType, which goes into every read and write parameter built here.
		/// </summary>
		private readonly IMemoryTag destinationTag;

		private readonly ILogger logger;

		/// <summary>
		/// A value of zero or less turns ReadPending off for good.
		/// </summary>
		private readonly int readIntervalMilliseconds;

		private string lastReadError;

		/// <summary>
		/// Starts at 0 and is set only by SetUpdateTime, so the first ReadPending check is true
		/// once the clock passes the interval.
		/// </summary>
		private double lastReadInvocationTime;

		private string lastWriteError;

		/// <summary>
		/// Assign only through Source, so the event subscriptions stay paired with the current
		/// reference.
		/// </summary>
		private AddressedSource source;

		private EventHandler read;

		private EventHandler readError;

		private EventHandler readSync;

		private EventHandler write;

		private EventHandler writeError;

		private EventHandler writeSync;

		private double lastWriteTime;

		/// <summary>
		/// Each counter is reset to zero on a success of its kind and raised by one on each error.
		/// </summary>
		private int recurrentReadErrorsCount;

		private int recurrentWriteErrorsCount;

		private bool writePending = false;

		private object writeValue;

		/// <summary>
		/// Both error times stay 0.0 until the first error message is set.
		/// </summary>
		private double lastReadErrorTime = 0.0;

		private double lastWriteErrorTime = 0.0;

		/// <summary>
		/// Assigns through the Source property, so the accessor subscribes to the source's events
		/// at once; updateRate becomes the read interval.
		/// </summary>
		public DeviceAddressAccessor(AddressedSource source, IMemoryTag destinationTag, int updateRate)
		{
			logger = LogManager.GetLogger(typeof(DeviceAddressAccessor));
			Source = source;
			this.destinationTag = destinationTag;
			readIntervalMilliseconds = updateRate;
		}

		/// <summary>
		/// Each of the six events uses a lock-free add and remove: if another thread swaps the
		/// delegate between the read and CompareExchange, the loop retries on the newer delegate.
		/// </summary>
		public event EventHandler Read
		{
			add
			{
				EventHandler eventHandler = read;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref read, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = read;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref read, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler ReadError
		{
			add
			{
				EventHandler eventHandler = readError;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref readError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = readError;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref readError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler ReadSync
		{
			add
			{
				EventHandler eventHandler = readSync;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref readSync, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = readSync;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref readSync, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler Write
		{
			add
			{
				EventHandler eventHandler = write;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref write, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = write;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref write, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler WriteError
		{
			add
			{
				EventHandler eventHandler = writeError;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref writeError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = writeError;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref writeError, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public event EventHandler WriteSync
		{
			add
			{
				EventHandler eventHandler = writeSync;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref writeSync, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = writeSync;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref writeSync, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// These read through Source, which is set only by the constructor.
		/// </summary>
		public bool DeviceConnected => Source.AddressableSource.IsConnected;

		public string DeviceName => Source.AddressableSource.Handle.ShortName;

		public Type ExpectedDataType => destinationTag.DataType;

		public string LastReadError
		{
			get
			{
				return lastReadError;
			}
			set
			{
				// The time is stamped on every assignment, even when the message is the same as
				// before or null.
				LastReadErrorTime = SystemClock.GetSystemMilliseconds();
				lastReadError = value;
			}
		}

		public string LastWriteError
		{
			get
			{
				return lastWriteError;
			}
			set
			{
				LastWriteErrorTime = SystemClock.GetSystemMilliseconds();
				lastWriteError = value;
			}
		}

		public double LastWriteTime
		{
			get
			{
				return lastWriteTime;
			}
			private set
			{
				// Set only when the source tag changes, so it records when the pending value was
				// captured, not when it reached the device.
				if (lastWriteTime != value)
				{
					lastWriteTime = value;
				}
			}
		}

		public string Path => Source.SourcePath;

		public bool ReadPending
		{
			get
			{
				if (readIntervalMilliseconds > 0)
				{
					// Example: with an interval of 100 and SetUpdateTime at 5000, the result is
					// false at 5100 and true from just after 5100, because the check uses strictly
					// greater.
					return SystemClock.GetSystemMilliseconds() > lastReadInvocationTime + (double)readIntervalMilliseconds;
				}
				return false;
			}
		}

		public int RecurrentReadErrorsCount
		{
			get
			{
				return recurrentReadErrorsCount;
			}
			set
			{
				if (recurrentReadErrorsCount != value)
				{
					recurrentReadErrorsCount = value;
				}
			}
		}

		public int RecurrentWriteErrorsCount
		{
			get
			{
				return recurrentWriteErrorsCount;
			}
			// Unlike the read counter, no equality check is made; both counters can also be set
			// from outside.
			set
			{
				recurrentWriteErrorsCount = value;
			}
		}

		public bool WritePending
		{
			get
			{
				return writePending;
			}
			private set
			{
				if (writePending != value)
				{
					writePending = value;
				}
			}
		}

		public object WriteValue
		{
			get
			{
				return writeValue;
			}
			// Filled from the source when the tag changes and cleared to null by WriteApplied.
			private set
			{
				writeValue = value;
			}
		}

		internal double LastReadErrorTime
		{
			get
			{
				return lastReadErrorTime;
			}
			private set
			{
				lastReadErrorTime = value;
			}
		}

		internal double LastWriteErrorTime
		{
			get
			{
				return lastWriteErrorTime;
			}
			private set
			{
				lastWriteErrorTime = value;
			}
		}

		private AddressedSource Source
		{
			get
			{
				return source;
			}
			set
			{
				// Unsubscribes from the old source before switching, so handlers are never
				// attached twice; assigning the same reference does nothing.
				if (source != value)
				{
					if (source != null)
					{
						source.TagValueChanged -= OnSourceTagValueChanged;
						source.SubscriptionValueUpdated -= OnSourceSubscriptionValueUpdated;
					}

					source = value;
					if (source != null)
					{
						source.SubscriptionValueUpdated += OnSourceSubscriptionValueUpdated;
						source.TagValueChanged += OnSourceTagValueChanged;
					}
				}
			}
		}

		public ReadParameter CreateReadParameter()
		{
			return new ReadParameter
			{
				Path = Path,
				DataType = ExpectedDataType
			};
		}

		/// <summary>
		/// Takes WriteValue as it is at call time; a later tag change replaces WriteValue but not a
		/// parameter already built.
		/// </summary>
		public WriteParameter CreateWriteParameter()
		{
			return new WriteParameter
			{
				Path = Path,
				DataType = ExpectedDataType,
				Value = WriteValue
			};
		}

		/// <summary>
		/// Unlike UpdateValue, this pushes the value into the source even while a write is pending,
		/// resets only the read counter and raises ReadSync.
		/// </summary>
		public void ReadSyncApplied(object value)
		{
			if (logger.IsTraceEnabled)
			{
				logger.Trace("Reading of source {0} using read sync handler was applied.", Path);
			}

			Source.UpdateValue(value);
			RecurrentReadErrorsCount = 0;
			EventHandler eventHandler = readSync;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Call this when a read is issued, so ReadPending stays false for another full interval.
		/// </summary>
		public void SetUpdateTime()
		{
			lastReadInvocationTime = SystemClock.GetSystemMilliseconds();
		}

		/// <summary>
		/// Consecutive failures count up 1, 2, 3 and so on, until UpdateValue or ReadSyncApplied
		/// resets the counter.
		/// </summary>
		public void UpdateReadError(string errorMessage)
		{
			LastReadError = errorMessage;
			RecurrentReadErrorsCount++;
			EventHandler eventHandler = readError;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Skipped while a write is pending, so a read result cannot overwrite the value waiting to
		/// go out; in that case the counter is not reset and Read is not raised.
		/// </summary>
		public void UpdateValue(object value)
		{
			if (!WritePending)
			{
				Source.UpdateValue(value);
				RecurrentReadErrorsCount = 0;
				EventHandler eventHandler = this.read;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// WritePending and WriteValue are left as they are, so the same value stays queued after
		/// the error.
		/// </summary>
		public void UpdateWriteError(string errorMessage)
		{
			LastWriteError = errorMessage;
			RecurrentWriteErrorsCount++;
			EventHandler eventHandler = writeError;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears the value and the pending flag together; after this, UpdateValue accepts read
		/// results again.
		/// </summary>
		public void WriteApplied()
		{
			WriteValue = null;
			if (logger.IsTraceEnabled)
			{
				logger.Trace("Writing to source {0} was applied.", Path);
			}

			RecurrentWriteErrorsCount = 0;
			WritePending = false;
			EventHandler eventHandler = write;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Pushes the value into the source and raises WriteSync, but leaves WritePending and
		/// WriteValue as they are.
		/// </summary>
		public void WriteSyncApplied(object value)
		{
			if (logger.IsTraceEnabled)
			{
				logger.Trace("Writing of source {0} using write sync handler was applied.", Path);
			}

			Source.UpdateValue(value);
			RecurrentWriteErrorsCount = 0;
			EventHandler eventHandler = writeSync;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Passes the source's subscription update on as Read, with this accessor as sender; the
		/// read counter is not touched.
		/// </summary>
		private void OnSourceSubscriptionValueUpdated(object sender, EventArgs e)
		{
			EventHandler eventHandler = read;
			if (eventHandler != null)
			{
				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Each change replaces the stored value, so if the tag changes twice before a write, only
		/// the latest value is sent.
		/// </summary>
		private void OnSourceTagValueChanged(object sender, EventArgs e)
		{
			WriteValue = Source.GetValue();
			LastWriteTime = SystemClock.GetSystemMilliseconds();
			WritePending = true;
		}
	}
}
