using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;

using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// Base class for digital I/O devices with individually addressable lines.
    /// </summary>
    [Serializable()]
	public abstract class CogIODiscreteDevice : CogIODevice
	{
		/// <summary>
		/// Bits 2 and 3 are taken here, so derived flags start at SfNextSf (bit 4).
		/// </summary>
		private const long Sf0 = 1L << 2;

        /// <summary>
        /// State flag for the heartbeat being active.
        /// </summary>
		public const long SfIsHeartbeatActive = 1L << 3;

        /// <summary>
        /// First state flag available to derived classes.
        /// </summary>
		protected const long SfNextSf = 1L << 4;

		private			int			_deviceIndex;

        /// <summary>
        /// Called when an input line changes state.
        /// </summary>
        public delegate void InputDelegateFn(bool asserted);
		[NonSerialized()] private			readonly IndexedInputDelegate     _IndexedInputDelegate;

        /// <summary>
        /// Returns true if the given input line is asserted.
        /// </summary>
        public abstract bool IsInputAsserted(int line);

        /// <summary>
        /// Returns the delegate called when the given input line changes state.
        /// </summary>
        protected abstract		InputDelegateFn GetInputDelegate(int line);

        /// <summary>
        /// Sets the delegate called when the given input line changes state.
        /// </summary>
        protected abstract		void SetInputDelegate(int line, InputDelegateFn func);

        /// <summary>
        /// Returns whether the delegate of the given input line is called.
        /// </summary>
        protected abstract		bool GetCallDelegate(int line);

        /// <summary>
        /// Sets whether the delegate of the given input line is called.
        /// </summary>
        protected abstract		void SetCallDelegate(int line, bool callit);

        /// <summary>
        /// Whether the input lines are monitored.
        /// </summary>
        public abstract bool MonitorInputs
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the value of an output line.
        /// </summary>
        public abstract void SetValue(int line, bool value);

		/// <summary>
		/// Devices start enabled; the field is serialized with the device.
		/// </summary>
		private				bool				_enabled=true;

        /// <summary>
        /// Holds one entry per line and is not serialized, so after deserialization it is null
        /// until set again. Derived classes are expected to size it to their line count.
        /// </summary>
        [NonSerialized()] protected int[] writeActivityCounter=new int[1];

        /// <summary>
        /// Sets the polarity of an input or output line.
        /// </summary>
        public abstract void SetLinePolarity(int line, CogIOLinePolarity polarity, bool input);

        /// <summary>
        /// Gets the polarity of an input or output line.
        /// </summary>
        public abstract CogIOLinePolarity GetLinePolarity(int line, bool input);

        /// <summary>
        /// Handler for the line state change event.
        /// </summary>
        public delegate void CogIOLineStateChangeEventHandler(Object sender, CogIOLineStateChangedArg e);

        /// <summary>
        /// Raised when an I/O line has changed state.
        /// </summary>
        public event CogIOLineStateChangeEventHandler IOLineChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIODiscreteDevice(string deviceName, int deviceIndex) : base(deviceName)
		{
			// Created in both constructors because the field is not serialized and would otherwise
			// be null after deserialization.
			this._IndexedInputDelegate = new IndexedInputDelegate(this);
			// A negative index is refused before it is stored, so DeviceIndex is always zero or
			// more for instances built with this constructor.
			if(deviceIndex < 0)
			{
				throw new ArgumentOutOfRangeException("deviceIndex", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkDeviceIndex0));
			}
			this._deviceIndex=deviceIndex;
		}

        /// <summary>
        /// For serialization only
        /// </summary>
		protected CogIODiscreteDevice(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
		{
			this._IndexedInputDelegate = new IndexedInputDelegate(this);
		}

        /// <summary>
        /// The index of the device.
        /// </summary>
		public int DeviceIndex
		{
			get
			{
				return(this._deviceIndex);
			}
		}

        /// <summary>
        ///   Internal function called when an I/O line has changed state
        ///   This calls the associated external delegate.
        /// </summary>
        internal void NofityIOLineChanged(Object sender, int line, bool on)
        {
            // The delegate is copied to a local first so that a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            CogIOLineStateChangeEventHandler handler = IOLineChanged;
            if (handler != null)
            {
                handler(this, new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOLineStateChangedArg(line, on));
                // Only raised changes are counted: with no subscriber the counter for the line
                // stays unchanged. The line must be below the counter array length, which starts
                // at one entry, or this throws IndexOutOfRangeException.
                writeActivityCounter[line]++;
            }
        }

        /// <summary>
        ///   Resets the activity count of every line to zero
        /// </summary>
        public void ResetAllWriteActivityCounter()
        {
            // Uses the array's own length, so it resets however many lines a derived class has
            // sized the counter for.
            for (int i = 0; i < writeActivityCounter.GetLength(0); i++)
            {
                writeActivityCounter[i] = 0;
            }
        }

        /// <summary>
        ///   Get the number of times a given line has changed state
        /// </summary>
        public int GetCurrentActivityCount(int line) { return writeActivityCounter[line]; }

        /// <summary>
        /// The indexed input delegates of this device.
        /// </summary>
		public IndexedInputDelegate InputDelegate
		{
			get
			{
				return(this._IndexedInputDelegate);
			}
		}

		/// <summary>
		/// A nested class that implements a delegate index. This is used for
		/// specifying the input delegate to be called when a particular input
		/// on a digital I/O device changes state.
		/// </summary>
		public class IndexedInputDelegate
		{
			private readonly CogIODiscreteDevice _device;

			/// <summary>
			/// Internal constructor. This is not exposed to end users.
			/// </summary>
			internal IndexedInputDelegate(CogIODiscreteDevice d)
			{
				// Keeps the owning device so each indexed access goes through that device's
				// abstract get and set methods.
				this._device = d;
			}

			/// <summary>
			/// Indexor used for getting and setting the input delegate to be called
			/// when a particular input changes state.
			/// </summary>
			public		InputDelegateFn this[int line]
			{
				get
				{
					return(this._device.GetInputDelegate(line));
				}
				set
				{
					this._device.SetInputDelegate(line, value);
				}
			}
		}

        /// <summary>
        ///   Set this to true to generate a pulse on the Sync line for the device.
        ///   This is used for SVS frame grabber synchronous capture.  It is really
        ///   only implemented for cameras that support SVS.
        ///   This method is virtual for backwards compatibility.  Previous implementations
        ///   of CogIODevice did not implement this method, so making it pure virtual
        ///   would mean that re-compiled versions of CogFrameGrabberDigital would be used
        ///   with an older version of CogIODevice that didn't implement this method, which
        ///   would crash.  So the worst case is M_SVS_CAPTURE does nothing in edit or run.
        /// </summary>
        public virtual void WriteSyncPulse(int line) { }

        /// <summary>
        /// Whether the device is enabled.
        /// </summary>
        public override		bool Enabled
		{
			get
			{
				return(this._enabled);
			}
			set
			{
				this._enabled = value;
			}
		}
	}
}
