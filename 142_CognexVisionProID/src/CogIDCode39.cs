/*
 * Holds the decode settings for one symbology as a serializable object that raises change
 * notifications. The settings are an enabled flag, a length range bounded to 1 through 80, and
 * three independent options: a check character, transmitting that character, and a full ASCII
 * mode. A setter writes its field only when the value differs. It then calls OnChanged with the
 * bit flags of the properties it touched. The length setters keep LengthMin at or below LengthMax
 * by carrying the opposite bound along. Dispose only sets a flag, after which every property
 * getter and setter throws ObjectDisposedException.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Resources;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Cognex.VisionPro.ID
{
	[Serializable]
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDCode39EditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDCode39 : CogSerializableChangedEventBase, IDisposable
	{
		private const long Sf0 = 1L;

		/// <summary>
		/// Set only by MarkDisposed and tested at the start of each accessor; NonSerialized, so it
		/// is not saved with the settings.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed = false;

		public const long SfEnabled = 1L;

		public const long SfLengthMin = 2L;

		public const long SfLengthMax = 4L;

		/// <summary>
		/// The three check and ASCII options take bits 8, 16 and 32, which moves the next free bit,
		/// SfNextSf, up to 64.
		/// </summary>
		public const long SfHasCheckChar = 8L;

		public const long SfTransmitCheckChar = 16L;

		public const long SfFullASCIIMode = 32L;

		protected const long SfNextSf = 64L;

		private bool mEnabled;

		private bool mHasCheckChar;

		private bool mTransmitCheckChar;

		private bool mFullASCIIMode;

		private int mLengthMin;

		private int mLengthMax;

		private CogIDCode39(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
		}

		public CogIDCode39(CogIDCode39 Other)
		{
			if ((Other == null))
			{
				throw new ArgumentNullException("Other");
			}
			if (Other.mIsDisposed)
			{
				// A disposed source is refused, so a copy always starts out live; all six settings
				// are then copied field by field.
				throw new ArgumentException("Other");
			}
			this.mIsDisposed = false;
			this.mEnabled = Other.mEnabled;
			this.mLengthMin = Other.mLengthMin;
			this.mLengthMax = Other.mLengthMax;
			this.mHasCheckChar = Other.mHasCheckChar;
			this.mTransmitCheckChar = Other.mTransmitCheckChar;
			this.mFullASCIIMode = Other.mFullASCIIMode;
		}

		public CogIDCode39()
		{
			// Defaults: enabled, all three options off, and lengths 3 to 40.
			this.mIsDisposed = false;
			this.mEnabled = true;
			this.mHasCheckChar = false;
			this.mTransmitCheckChar = false;
			this.mFullASCIIMode = false;
			this.mLengthMin = 3;
			this.mLengthMax = 40;
		}

		private void DisposeManaged()
		{
			this.MarkDisposed();
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedInternal)]
		public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				return this.mEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("Enabled");
				}
				if (value != this.mEnabled)
				{
					this.mEnabled = value;
					base.OnChanged(1L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedSubject)]
		public int LengthMin
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				return this.mLengthMin;
			}
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMin");
				}
				if (value >= 1 && value <= 80)
				{
					if (value != this.mLengthMin)
					{
						this.mLengthMin = value;
						// Holds LengthMin <= LengthMax: if the maximum is 40 and the minimum is
						// set to 50, the maximum also becomes 50. The setter then reports 6, which
						// is SfLengthMin | SfLengthMax, instead of 2.
						if (this.mLengthMax < value)
						{
							this.mLengthMax = value;
							base.OnChanged(6L);
							return;
						}
						base.OnChanged(2L);
					}
					return;
				}
				// Reached only for values below 1 or above 80; the current range is left as it
				// was.
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMin"), "LengthMin");
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedSubject)]
		public int LengthMax
		{
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				return this.mLengthMax;
			}
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("LengthMax");
				}
				if (value >= 1 && value <= 80)
				{
					if (value != this.mLengthMax)
					{
						this.mLengthMax = value;
						// Same rule from the other side: if the minimum is 3 and the maximum is
						// set to 2, the minimum drops to 2 and 6 is reported.
						if (this.mLengthMin > value)
						{
							this.mLengthMin = value;
							base.OnChanged(6L);
							return;
						}
						base.OnChanged(4L);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength), "LengthMax"), "LengthMax");
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedSubject)]
		public bool HasCheckChar
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("HasCheckChar");
				}
				return this.mHasCheckChar;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("HasCheckChar");
				}
				// HasCheckChar, TransmitCheckChar and FullASCIIMode are each stored and reported
				// on their own; setting one never changes the others.
				if (value != this.mHasCheckChar)
				{
					this.mHasCheckChar = value;
					base.OnChanged(8L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedSubject)]
		public bool TransmitCheckChar
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("TransmitCheckChar");
				}
				return this.mTransmitCheckChar;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("TransmitCheckChar");
				}
				if (value != this.mTransmitCheckChar)
				{
					this.mTransmitCheckChar = value;
					base.OnChanged(16L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.LockedSubject)]
		public bool FullASCIIMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("FullASCIIMode");
				}
				return this.mFullASCIIMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.mIsDisposed)
				{
					throw new ObjectDisposedException("FullASCIIMode");
				}
				if (value != this.mFullASCIIMode)
				{
					this.mFullASCIIMode = value;
					base.OnChanged(32L);
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Either path ends in MarkDisposed, so the object counts as disposed whether or not
			// disposing is true.
			if (disposing)
			{
				this.DisposeManaged();
				return;
			}
			this.MarkDisposed();
		}

		private void MarkDisposed()
		{
			this.mIsDisposed = true;
		}

		public sealed override void Dispose()
		{
			// After marking the object disposed, GC.SuppressFinalize tells the runtime not to run
			// a finalizer for it.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
