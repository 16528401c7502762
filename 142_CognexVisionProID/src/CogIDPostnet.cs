/*
 * Holds one set of decode options: an enabled flag, a minimum and maximum length, whether the
 * check character is transmitted, and a type that is either Postnet or Planet. Each setter first
 * throws ObjectDisposedException once the object is disposed, then validates the value. It stores
 * the value and raises OnChanged only when the value differs, passing the Sf bit flags of every
 * property that changed. The two length setters keep LengthMin no greater than LengthMax by moving
 * the other bound along. Disposing only sets a flag.
 */
using Cognex.VisionPro.ID.Resources;
using Cognex.VisionPro.Implementation;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ID;

[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDPostnetEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[Serializable]
public class CogIDPostnet : CogSerializableChangedEventBase, IDisposable
{
	private const long Sf0 = 1L;

	public const long SfEnabled = 1L;

	public const long SfLengthMin = 2L;

	public const long SfLengthMax = 4L;

	public const long SfTransmitCheckChar = 8L;

	public const long SfType = 0x10L;

	/// <summary>
	/// The next power of two after SfType, so a derived class can add flags without overlapping
	/// these five.
	/// </summary>
	protected const long SfNextSf = 32L;

	/// <summary>
	/// Not serialized, so a deserialized copy starts as not disposed.
	/// </summary>
	[NonSerialized]
	private bool mIsDisposed;

	private bool mEnabled;

	private bool mTransmitCheckChar;

	private int mLengthMin;

	private int mLengthMax;

	private CogIDPostnetTypeConstants mType = CogIDPostnetTypeConstants.Postnet;

	private CogIDPostnet(SerializationInfo Info, StreamingContext Ctxt)
		: base(Info, Ctxt)
	{
	}

	public CogIDPostnet(CogIDPostnet Other)
	{
		if (Other == null)
		{
			throw new ArgumentNullException("Other");
		}
		// A disposed source is rejected even though its fields are still readable.
		if (Other.mIsDisposed)
		{
			throw new ArgumentException("Other");
		}
		mIsDisposed = false;
		mEnabled = Other.mEnabled;
		mLengthMin = Other.mLengthMin;
		mLengthMax = Other.mLengthMax;
		mTransmitCheckChar = Other.mTransmitCheckChar;
		mType = Other.mType;
	}

	public CogIDPostnet()
	{
		mIsDisposed = false;
		mEnabled = false;
		mTransmitCheckChar = false;
		// These defaults are the lowest allowed LengthMin and the highest allowed LengthMin.
		mLengthMin = 5;
		mLengthMax = 12;
		mType = CogIDPostnetTypeConstants.Postnet;
	}

	private void DisposeManaged()
	{
		MarkDisposed();
	}

	private void MarkDisposed()
	{
		mIsDisposed = true;
	}

	[CogFilterThreshold(CogFilterThresholdConstants.AllFilters)]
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
			if (value != mEnabled)
			{
				mEnabled = value;
				OnChanged(1L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.EditingInternals)]
	public int LengthMin
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LengthMin");
			}
			return mLengthMin;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LengthMin");
			}
			// LengthMin is limited to 5 through 12, while LengthMax accepts up to 14, so lengths
			// 13 and 14 can only be the maximum.
			if (value < 5 || value > 12)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength1), "LengthMin"), "LengthMin");
			}
			if (value != mLengthMin)
			{
				mLengthMin = value;
				// Raising the minimum past the maximum moves the maximum up too. For example, min
				// 5 and max 8, then setting min to 10, gives max 10 and OnChanged(6), which is
				// SfLengthMin | SfLengthMax.
				if (mLengthMax < value)
				{
					mLengthMax = value;
					OnChanged(6L);
				}
				else
				{
					OnChanged(2L);
				}
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.EditingInternals)]
	public int LengthMax
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LengthMax");
			}
			return mLengthMax;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LengthMax");
			}
			if (value < 5 || value > 14)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogIDResourceKeys), CogIDResourceKeys.RkLength1), "LengthMax"), "LengthMax");
			}
			if (value != mLengthMax)
			{
				mLengthMax = value;
				// Lowering the maximum below the minimum moves the minimum down. For example, min
				// 10 and max 12, then setting max to 6, gives min 6 and flags 6.
				if (mLengthMin > value)
				{
					mLengthMin = value;
					OnChanged(6L);
				}
				else
				{
					OnChanged(4L);
				}
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.EditingInternals)]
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
			if (value != mTransmitCheckChar)
			{
				mTransmitCheckChar = value;
				OnChanged(8L);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.AllFilters)]
	public CogIDPostnetTypeConstants Type
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Type");
			}
			return mType;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Type");
			}
			// An enum variable can hold any integer through a cast, so only the two named values
			// are accepted.
			if (value != CogIDPostnetTypeConstants.Postnet && value != CogIDPostnetTypeConstants.Planet)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "Type"), "Type");
			}
			if (value != mType)
			{
				mType = value;
				OnChanged(16L);
			}
		}
	}

	/// <summary>
	/// Both branches end with mIsDisposed set, since DisposeManaged only calls MarkDisposed.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeManaged();
		}
		else
		{
			MarkDisposed();
		}
	}

	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		// Finalization is suppressed because the object has already been marked disposed.
		GC.SuppressFinalize(this);
	}
}
