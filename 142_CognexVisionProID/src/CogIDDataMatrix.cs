/*
 * Holds the settings for reading Data Matrix symbols: on/off, polarity, grid-size flexibility,
 * perspective, process-control metrics and print deformation. Each setter first checks whether the
 * object is disposed. It then compares the new value with the stored one and, only on a real
 * change, stores it and calls OnChanged with that property's own Sf bit. Enum setters accept only
 * the listed values and throw on any other. Disposing only marks the object, after which every
 * property getter and setter throws ObjectDisposedException.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.ID
{
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDDataMatrixEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Serializable]
	public class CogIDDataMatrix : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>
		/// Marked NonSerialized, and the deserialization constructor never assigns it, so a
		/// deserialized instance starts as not disposed.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		/// <summary>
		/// Same bit value as SfEnabled.
		/// </summary>
		private const long Sf0 = 1L;

		/// <summary>
		/// Each flag is a distinct power of two, so flags can be combined in one long mask; for
		/// example, changing IgnorePolarity reports 2.
		/// </summary>
		public const long SfEnabled = 1L;

		public const long SfIgnorePolarity = 2L;

		public const long SfFlexibleGridSize = 4L;

		public const long SfPerspectiveEnabled = 8L;

		public const long SfProcessControlMetrics = 16L;

		public const long SfPrintDeformation = 32L;

		/// <summary>
		/// First bit above the flags used here, 1 through 32, so a derived class can define its own
		/// flags without overlapping them.
		/// </summary>
		protected const long SfNextSf = 64L;

		private bool mEnabled;

		private bool mFlexibleGridSize;

		private bool mPerspectiveEnabled;

		private bool mIgnorePolarity;

		private CogIDDataMatrixProcessControlMetricsConstants mProcessControlMetrics;

		/// <summary>
		/// The initializer sets Minimal before any constructor body runs, including the
		/// deserialization constructor.
		/// </summary>
		private CogIDPrintDeformationConstants mPrintDeformation = CogIDPrintDeformationConstants.Minimal;

		/// <summary>
		/// When the serialized data has no mProcessControlMetrics entry, the field is set
		/// explicitly to None.
		/// </summary>
		private CogIDDataMatrix(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
			if (!CogSerializationHelper.HasEntry(Info, "mProcessControlMetrics"))
			{
				mProcessControlMetrics = CogIDDataMatrixProcessControlMetricsConstants.None;
			}
		}

		/// <summary>
		/// Throws ArgumentNullException for a null source and ArgumentException for a disposed
		/// source. The fields are written directly, so this constructor raises no OnChanged.
		/// </summary>
		public CogIDDataMatrix(CogIDDataMatrix Other)
		{
			if ((object)Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			if (Other.mIsDisposed)
			{
				throw new ArgumentException("Other");
			}
			mIsDisposed = false;
			mEnabled = Other.mEnabled;
			mFlexibleGridSize = Other.mFlexibleGridSize;
			mPerspectiveEnabled = Other.mPerspectiveEnabled;
			mIgnorePolarity = Other.mIgnorePolarity;
			mPerspectiveEnabled = Other.mPerspectiveEnabled;
			mProcessControlMetrics = Other.mProcessControlMetrics;
			mPrintDeformation = Other.mPrintDeformation;
		}

		/// <summary>
		/// Defaults are disabled, perspective on, polarity and flexible grid off, metrics None and
		/// deformation Minimal.
		/// </summary>
		public CogIDDataMatrix()
		{
			mIsDisposed = false;
			mEnabled = false;
			mFlexibleGridSize = false;
			mPerspectiveEnabled = true;
			mIgnorePolarity = false;
			mProcessControlMetrics = CogIDDataMatrixProcessControlMetricsConstants.None;
			mPrintDeformation = CogIDPrintDeformationConstants.Minimal;
		}

		/// <summary>
		/// Both release paths end by setting mIsDisposed; no other resource is released.
		/// </summary>
		private void ReleaseManaged()
		{
			ReleaseUnmanaged();
		}

		private void ReleaseUnmanaged()
		{
			mIsDisposed = true;
		}

		[CogFilterThreshold((CogFilterThresholdConstants)50)]
		public bool IgnorePolarity
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				return mIgnorePolarity;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				// Assigning the value already stored returns without calling OnChanged, so
				// listeners see only real changes.
				if (value != mIgnorePolarity)
				{
					mIgnorePolarity = value;
					OnChanged(SfIgnorePolarity);
				}
			}
		}

		[CogFilterThreshold((CogFilterThresholdConstants)100)]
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
					OnChanged(SfEnabled);
				}
			}
		}

		[CogFilterThreshold((CogFilterThresholdConstants)50)]
		public bool FlexibleGridSize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FlexibleGridSize");
				}
				return mFlexibleGridSize;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FlexibleGridSize");
				}
				if (value != mFlexibleGridSize)
				{
					mFlexibleGridSize = value;
					OnChanged(SfFlexibleGridSize);
				}
			}
		}

		[CogFilterThreshold((CogFilterThresholdConstants)50)]
		public bool PerspectiveEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PerspectiveEnabled");
				}
				return mPerspectiveEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PerspectiveEnabled");
				}
				if (value != mPerspectiveEnabled)
				{
					mPerspectiveEnabled = value;
					OnChanged(SfPerspectiveEnabled);
				}
			}
		}

		[CogFilterThreshold((CogFilterThresholdConstants)50)]
		public CogIDDataMatrixProcessControlMetricsConstants ProcessControlMetrics
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ProcessControlMetrics");
				}
				return mProcessControlMetrics;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ProcessControlMetrics");
				}
				// Only these four values are stored. Any other value, such as an integer cast to
				// the enum, throws ArgumentException before the field changes.
				switch (value)
				{
				case CogIDDataMatrixProcessControlMetricsConstants.None:
				case CogIDDataMatrixProcessControlMetricsConstants.AggregateConfidence_ECC200Classic:
				case CogIDDataMatrixProcessControlMetricsConstants.AggregateConfidence_ECC200Rotated:
				case CogIDDataMatrixProcessControlMetricsConstants.AggregateConfidence_ECC200:
					if (value != mProcessControlMetrics)
					{
						mProcessControlMetrics = value;
						OnChanged(SfProcessControlMetrics);
					}
					break;
				default:
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), (Enum)CogCoreResourceKeys.RkInvalidArgEnum_1), "ProcessControlMetrics"), "ProcessControlMetrics");
				}
			}
		}

		[CogFilterThreshold((CogFilterThresholdConstants)50)]
		public CogIDPrintDeformationConstants PrintDeformation
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PrintDeformation");
				}
				return mPrintDeformation;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PrintDeformation");
				}
				// Only Minimal and Moderate are accepted. Any other value throws
				// ArgumentOutOfRangeException and leaves the stored mode unchanged.
				switch (value)
				{
				case CogIDPrintDeformationConstants.Minimal:
				case CogIDPrintDeformationConstants.Moderate:
					if (value != mPrintDeformation)
					{
						mPrintDeformation = value;
						OnChanged(SfPrintDeformation);
					}
					break;
				default:
					throw new ArgumentOutOfRangeException("PrintDeformation", string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), (Enum)CogCoreResourceKeys.RkInvalidArgEnum_1), "PrintDeformation"));
				}
			}
		}

		/// <summary>
		/// When disposing is true, cleanup goes through ReleaseManaged; when it is false, it goes
		/// straight to ReleaseUnmanaged. Either way, mIsDisposed ends up true.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Sealed, so a derived class extends cleanup by overriding Dispose(bool). A second call
		/// only sets the disposed flag again.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
