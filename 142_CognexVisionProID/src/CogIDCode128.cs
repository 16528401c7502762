/*
 * Holds the decode settings for one symbology as a serializable object that raises change
 * notifications: an enabled flag and an allowed length range whose bounds each lie between 1 and
 * 80. Each setter stores a value only when it differs from the current one. It then calls
 * OnChanged with the bit flags of every property it altered, so listeners can tell which settings
 * moved. The two length setters keep LengthMin no greater than LengthMax by moving the other bound
 * along. After Dispose, every property getter and setter throws ObjectDisposedException.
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
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDCode128EditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogIDCode128 : CogSerializableChangedEventBase, IDisposable
	{
		private const long Sf0 = 1L;

		/// <summary>
		/// Set by MarkDisposed and checked first in every property accessor; NonSerialized, so it
		/// is not written out with the settings.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed = false;

		public const long SfEnabled = 1L;

		public const long SfLengthMin = 2L;

		public const long SfLengthMax = 4L;

		/// <summary>
		/// The next unused change bit after 1, 2 and 4, for types that add flags of their own.
		/// </summary>
		protected const long SfNextSf = 8L;

		private bool mEnabled;

		private int mLengthMin;

		private int mLengthMax;

		private CogIDCode128(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
		}

		public CogIDCode128(CogIDCode128 Other)
		{
			if ((Other == null))
			{
				throw new ArgumentNullException("Other");
			}
			// A disposed source is refused, so a new copy always starts out live.
			if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			this.mIsDisposed = false;
			this.mEnabled = Other.mEnabled;
			this.mLengthMin = Other.mLengthMin;
			this.mLengthMax = Other.mLengthMax;
		}

		public CogIDCode128()
		{
			this.mIsDisposed = false;
			this.mEnabled = true;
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
						// Keeps LengthMin <= LengthMax: with the maximum at 40, setting the
						// minimum to 50 raises the maximum to 50 and reports 6, which is
						// SfLengthMin | SfLengthMax, because both values changed.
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
				// Reached only for values outside 1 to 80, before any field has changed.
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
						// Mirror of the LengthMin rule: with the minimum at 3, setting the maximum
						// to 2 lowers the minimum to 2 and reports 6.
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

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths end in MarkDisposed; only the disposing path goes through DisposeManaged.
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
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
