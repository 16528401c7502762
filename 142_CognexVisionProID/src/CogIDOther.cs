/*
 * Three serializable settings classes, CogIDCodabar, CogIDI2Of5 and CogIDPlanet, each hold one
 * symbology's options: an enable switch, a minimum and maximum length, and check-character flags.
 * Every property setter first throws ObjectDisposedException once the object is disposed, then
 * stores the value and raises the inherited OnChanged with that property's bit flag, but only when
 * the value really changes. The two length setters keep LengthMin no greater than LengthMax by
 * moving the other bound along and reporting both bits together. Dispose only sets a flag, after
 * which every accessor throws.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ID.Resources;
namespace Cognex.VisionPro.ID
{
	/// <summary>
	/// Codabar options. The Editor attribute names its design-time edit control by
	/// assembly-qualified string, so that control's assembly is not referenced here.
	/// </summary>
	[Serializable()]
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDCodabarEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDCodabar : CogSerializableChangedEventBase, IDisposable
	{
		private const long Sf0 = 1L;
		/// <summary>
		/// Each Sf value is a distinct power of two so several can be OR'd into one OnChanged
		/// argument, e.g. SfLengthMin|SfLengthMax = 2|4 = 6 when a length setter moves both bounds.
		/// </summary>
		public const long SfEnabled = 1L;
		public const long SfLengthMin = 2L;
		public const long SfLengthMax = 4L;
		public const long SfHasCheckChar = 8L;
		public const long SfTransmitCheckChar = 16L;
		public const long SfTransmitStartStop = 32L;
		/// <summary>
		/// First bit this class does not use (64 follows 32), giving a derived class a starting
		/// point for its own change flags.
		/// </summary>
		protected const long SfNextSf = 64L;

		#region Constructors

		/// <summary>
		/// Every public accessor checks this flag. Being NonSerialized, it is left out of the
		/// serialized state, so a deserialized instance starts with its default false.
		/// </summary>
		[NonSerialized()] private bool mIsDisposed;
		private bool mEnabled;
		private bool mHasCheckChar;
		private bool mTransmitCheckChar;
		private bool mTransmitStartStop;
		private int mLengthMin;
		private int mLengthMax;

		/// <summary>
		/// Deserialization constructor called by the runtime formatter; it passes info and context
		/// on to the base constructor.
		/// </summary>
		private CogIDCodabar(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// Copy constructor: a null source throws ArgumentNullException and a disposed source
		/// throws ArgumentException, otherwise each setting is copied field by field. The copy is
		/// never disposed, whatever the source's later state.
		/// </summary>
		public CogIDCodabar(CogIDCodabar Other)
		{
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			else if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			else
			{
                mIsDisposed = false;
                mEnabled = Other.mEnabled;
				mLengthMin = Other.mLengthMin;
				mLengthMax = Other.mLengthMax;
				mHasCheckChar = Other.mHasCheckChar;
				mTransmitCheckChar = Other.mTransmitCheckChar;
				mTransmitStartStop = Other.mTransmitStartStop;
			}
		} // Copy

		/// <summary>
		/// Defaults: disabled, no check-character options, and lengths 3 to 40, which lie inside
		/// the 1 to 80 range the length setters accept.
		/// </summary>
		public CogIDCodabar()
		{
			mIsDisposed = false;
			mEnabled = false;
			mHasCheckChar = false;
			mTransmitCheckChar = false;
			mTransmitStartStop = false;
			mLengthMin = 3;
			mLengthMax = 40;
		} // Construct

		/// <summary>
		/// Releases nothing itself. The managed path ends in MarkDisposed, the same as the
		/// finalizer path of Dispose(bool).
		/// </summary>
		void DisposeManaged()
		{
			{
				MarkDisposed();
			}
		} // Dispose

		void MarkDisposed()
		{
			{
                mIsDisposed = true;
			}
		} // Dispose

		#endregion

		#region Public Properties

        /// <summary>
        /// The MarshalAs U1 attributes fix the bool at one byte when crossing to unmanaged code.
        /// Assigning the current value raises no OnChanged.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.RkLevel100Ticks)]
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                return mEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                else
                {
                    if (value != mEnabled)
					{
						mEnabled = value;
						OnChanged(SfEnabled);
					}
				}
			}
		} // Enabled


		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMin
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else
				{
                    
                    return mLengthMin;
				}
			}
			// Accepts 1 to 80 inclusive, otherwise throws ArgumentException with a localized
			// message formatted with the property name. A LengthMin above LengthMax drags the
			// maximum up: with 3 and 40, setting 50 makes both 50 and raises OnChanged(6).
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else if ((value >= 1) && (value <= 80))
				{
					if (value != mLengthMin)
					{
						mLengthMin = value;
						if (mLengthMax < value)
						{
							mLengthMax = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMin);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMin"), "LengthMin");
				}
			}
		} // LengthMin

		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMax
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else
				{
                    
                    return mLengthMax;
				}
			}
			// Mirror of LengthMin with the same 1 to 80 range. A LengthMax below LengthMin drags
			// the minimum down: with 3 and 40, setting 2 makes both 2 and raises OnChanged(6).
			// Otherwise only SfLengthMax (4) is reported.
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else if ((value >= 1) && (value <= 80))
				{
					if (value != mLengthMax)
					{
						mLengthMax = value;
						if (mLengthMin > value)
						{
							mLengthMin = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMax);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMax"), "LengthMax");
				}
            }
		} // LengthMax


		/// <summary>
		/// Independent of TransmitCheckChar: neither setter reads or changes the other flag, so any
		/// combination can be stored.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool HasCheckChar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("HasCheckChar");
                }
                return mHasCheckChar;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("HasCheckChar");
                }
                else
                {
                    if (value != mHasCheckChar)
					{
						mHasCheckChar = value;
						OnChanged(SfHasCheckChar);
					}
				}
			}
		} // HasCheckChar


		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool TransmitCheckChar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                return mTransmitCheckChar;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                else
                {
                    if (value != mTransmitCheckChar)
					{
						mTransmitCheckChar = value;
						OnChanged(SfTransmitCheckChar);
					}
				}
			}
		} // TransmitCheckChar


		/// <summary>
		/// Only the Codabar class has this option, which is why its SfNextSf is 64 rather than 32.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool TransmitStartStop
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitStartStop");
                }
                return mTransmitStartStop;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitStartStop");
                }
                else
                {
                    if (value != mTransmitStartStop)
					{
						mTransmitStartStop = value;
						OnChanged(SfTransmitStartStop);
					}
				}
			}
		} // TransmitStartStop

		#endregion

		#region Implements IDisposable

		/// <summary>
		/// Both branches end with mIsDisposed set. True (from the public Dispose) goes through
		/// DisposeManaged; false goes straight to MarkDisposed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				MarkDisposed();
			}
		} // Dispose

		/// <summary>
		/// Calls Dispose(true) and then GC.SuppressFinalize so the runtime will not finalize this
		/// instance. Calling it again only sets the flag again.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} // Dispose

		#endregion

	} // CogIDCodabar

	/// <summary>
	/// Interleaved 2 of 5 options. The property logic matches the Codabar class but lacks
	/// TransmitStartStop, so the flags stop at 16 and SfNextSf is 32.
	/// </summary>
	[Serializable()]
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDI2Of5EditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDI2Of5 : CogSerializableChangedEventBase, IDisposable
	{
		private const long Sf0 = 1L;
		public const long SfEnabled = 1L;
		public const long SfLengthMin = 2L;
		public const long SfLengthMax = 4L;
		public const long SfHasCheckChar = 8L;
		public const long SfTransmitCheckChar = 16L;
		protected const long SfNextSf = 32L;

		#region Constructors

		/// <summary>
		/// NonSerialized like the other classes' flag, so a deserialized instance starts
		/// undisposed.
		/// </summary>
		[NonSerialized()] private bool mIsDisposed;
		private bool mEnabled;
		private bool mHasCheckChar;
		private bool mTransmitCheckChar;
		private int mLengthMin;
		private int mLengthMax;

		/// <summary>
		/// Deserialization constructor. It forwards info and context to the base constructor.
		/// </summary>
		private CogIDI2Of5(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// Copy constructor with the same null and disposed checks as the Codabar one. It copies
		/// the five settings that this class has.
		/// </summary>
		public CogIDI2Of5(CogIDI2Of5 Other)
		{
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			else if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			else
			{
                mIsDisposed = false;
                mEnabled = Other.mEnabled;
				mLengthMin = Other.mLengthMin;
				mLengthMax = Other.mLengthMax;
				mHasCheckChar = Other.mHasCheckChar;
				mTransmitCheckChar = Other.mTransmitCheckChar;
			}
		} // Copy

		/// <summary>
		/// Default lengths 6 to 40. Both lie inside the setters' 1 to 80 range.
		/// </summary>
		public CogIDI2Of5()
		{
			mIsDisposed = false;
			mEnabled = false;
			mHasCheckChar = false;
			mTransmitCheckChar = false;
			mLengthMin = 6;
			mLengthMax = 40;
		} // Construct

		/// <summary>
		/// Sets the disposed flag and does nothing else.
		/// </summary>
		void DisposeManaged()
		{
			{
				{
					MarkDisposed();
				}
			}
		} // Dispose

		void MarkDisposed()
		{
			{
                mIsDisposed = true;
			}
		} // Dispose

		#endregion

		#region Public Properties

        [CogFilterThreshold(CogFilterThresholdConstants.RkLevel100Ticks)]
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                return mEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                else
                {
                    if (value != mEnabled)
					{
						mEnabled = value;
						OnChanged(SfEnabled);
					}
				}
			}
		} // Enabled


		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMin
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else
				{
                    
                    return mLengthMin;
				}
			}
			// Range 1 to 80. If the new minimum exceeds LengthMax, the maximum is raised to it and
			// SfLengthMin|SfLengthMax (6) is raised. For example, with 6 and 40, setting 45 gives
			// 45 and 45.
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else if ((value >= 1) && (value <= 80))
				{
					if (value != mLengthMin)
					{
						mLengthMin = value;
						if (mLengthMax < value)
						{
							mLengthMax = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMin);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMin"), "LengthMin");
				}
			}
		} // LengthMin

		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMax
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else
				{
                    
                    return mLengthMax;
				}
			}
			// Range 1 to 80. If the new maximum is below LengthMin, the minimum is lowered to it.
			// For example, with 6 and 40, setting 4 gives 4 and 4 and raises OnChanged(6).
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else if ((value >= 1) && (value <= 80))
				{
					if (value != mLengthMax)
					{
						mLengthMax = value;
						if (mLengthMin > value)
						{
							mLengthMin = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMax);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMax"), "LengthMax");
				}
            }
		} // LengthMax


		/// <summary>
		/// Stored on its own. Setting it does not touch TransmitCheckChar, and only SfHasCheckChar
		/// (8) is reported.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool HasCheckChar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("HasCheckChar");
                }
                return mHasCheckChar;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("HasCheckChar");
                }
                else
                {
                    if (value != mHasCheckChar)
					{
						mHasCheckChar = value;
						OnChanged(SfHasCheckChar);
					}
				}
			}
		} // HasCheckChar


		/// <summary>
		/// Reports SfTransmitCheckChar, which is 16 in this class.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool TransmitCheckChar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                return mTransmitCheckChar;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                else
                {
                    if (value != mTransmitCheckChar)
					{
						mTransmitCheckChar = value;
						OnChanged(SfTransmitCheckChar);
					}
				}
			}
        } // TransmitCheckChar


        #endregion

        #region Implements IDisposable

		/// <summary>
		/// Both paths leave the object marked disposed. Only the true path goes through
		/// DisposeManaged.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				MarkDisposed();
			}
		} // Dispose

		/// <summary>
		/// Marks the object disposed and suppresses finalization. From then on every property
		/// throws ObjectDisposedException.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} // Dispose

		#endregion

	} // CogIDI2Of5

	/// <summary>
	/// Planet options. There is no HasCheckChar here, so SfTransmitCheckChar is 8 rather than 16.
	/// Flag values therefore cannot be compared across these classes by number.
	/// </summary>
	[Serializable()]
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDPlanetEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDPlanet : CogSerializableChangedEventBase, IDisposable
	{
		private const long Sf0 = 1L;
		public const long SfEnabled = 1L;
		public const long SfLengthMin = 2L;
		public const long SfLengthMax = 4L;
		public const long SfTransmitCheckChar = 8L;
		protected const long SfNextSf = 16L;

		#region Constructors

		/// <summary>
		/// NonSerialized, so deserialization leaves the flag at false.
		/// </summary>
		[NonSerialized()] private bool mIsDisposed;
		private bool mEnabled;
		private bool mTransmitCheckChar;
		private int mLengthMin;
		private int mLengthMax;

		/// <summary>
		/// Deserialization constructor. It hands info and context to the base constructor.
		/// </summary>
		private CogIDPlanet(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// Copy constructor. It rejects null or disposed sources, then copies the four settings.
		/// </summary>
		public CogIDPlanet(CogIDPlanet Other)
		{
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			else if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			else
			{
                mIsDisposed = false;
                mEnabled = Other.mEnabled;
				mLengthMin = Other.mLengthMin;
				mLengthMax = Other.mLengthMax;
				mTransmitCheckChar = Other.mTransmitCheckChar;
			}
		} // Copy

		/// <summary>
		/// Defaults 5 and 12 are exactly the bounds the length setters allow, so the whole
		/// permitted span is accepted.
		/// </summary>
		public CogIDPlanet()
		{
			mIsDisposed = false;
			mEnabled = false;
			mTransmitCheckChar = false;
			mLengthMin = 5;
			mLengthMax = 12;
		} // Construct

		void DisposeManaged()
		{
			{
				{
					MarkDisposed();
				}
			}
		} // Dispose

		void MarkDisposed()
		{
			{
                mIsDisposed = true;
			}
		} // Dispose

		#endregion

		#region Public Properties

        [CogFilterThreshold(CogFilterThresholdConstants.RkLevel100Ticks)]
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                return mEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Enabled");
                }
                else
                {
                    if (value != mEnabled)
					{
						mEnabled = value;
						OnChanged(SfEnabled);
					}
				}
			}
		} // Enabled


		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMin
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else
				{
                    
                    return mLengthMin;
				}
			}
			// Accepts only 5 to 12, otherwise throws ArgumentException using the RkLength1 message
			// rather than RkLength. For example, with 5 and 8, setting 10 raises the maximum to 10
			// and reports 6.
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				else if ((value >= 5) && (value <= 12))
				{
					if (value != mLengthMin)
					{
						mLengthMin = value;
						if (mLengthMax < value)
						{
							mLengthMax = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMin);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength1), "LengthMin"), "LengthMin");
				}
			}
		} // LengthMin

		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public int LengthMax
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else
				{
                    
                    return mLengthMax;
				}
			}
			// Same 5 to 12 range. For example, with 9 and 12, setting 6 lowers the minimum to 6
			// and reports SfLengthMin|SfLengthMax. Setting 11 reports SfLengthMax (4) alone.
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				else if ((value >= 5) && (value <= 12))
				{
					if (value != mLengthMax)
					{
						mLengthMax = value;
						if (mLengthMin > value)
						{
							mLengthMin = value;
							OnChanged(SfLengthMin|SfLengthMax);
						}
						else
						{
							OnChanged(SfLengthMax);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength1), "LengthMax"), "LengthMax");
				}
            }
		} // LengthMax


		/// <summary>
		/// The setter raises OnChanged with SfTransmitCheckChar (8) only on a real change.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.RkLevel50Ticks)]
		public bool TransmitCheckChar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                return mTransmitCheckChar;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TransmitCheckChar");
                }
                else
                {
                    if (value != mTransmitCheckChar)
					{
						mTransmitCheckChar = value;
						OnChanged(SfTransmitCheckChar);
					}
				}
			}
        } // TransmitCheckChar

        #endregion

        #region Implements IDisposable

		/// <summary>
		/// Either argument ends with mIsDisposed true. The true path goes through DisposeManaged.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				MarkDisposed();
			}
		} // Dispose

		/// <summary>
		/// Calls Dispose(true) and then SuppressFinalize, after which all properties throw
		/// ObjectDisposedException.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} // Dispose

		#endregion

	} // CogIDPlanet
}
