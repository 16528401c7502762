/*
 * Holds the training inputs and parameters for a PMRedLine pattern and keeps a native pattern and
 * native train-parameter block in step with them. Each setter that affects training first untrains
 * the native pattern through internalUntrain, then stores the value and raises Changed with a bit
 * set of Sf flags. The train image and train region are hooked so that their own Changed events
 * untrain the pattern as well. Disposal unhooks those events and releases the native resources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.PMRedLine.Implementation.Resources;

namespace Cognex.VisionPro.PMRedLine;

[Serializable]
public partial class CogPMRedLinePattern : CogSerializableChangedEventBase, IDisposable
{
	[NonSerialized]
	private bool mIsDisposed;

	/// <summary>
	/// Native pattern handle passed to cpmrl_pattern_untrain; marked NonSerialized, so the default
	/// serializer does not store it.
	/// </summary>
	[NonSerialized]
	private unsafe cpmrl_pattern* mPatternCVT;

	/// <summary>
	/// Native train-parameter block; GrainLimitCoarseAutoSelect reads and writes its first int
	/// directly.
	/// </summary>
	[NonSerialized]
	private unsafe cpmrl_trainParams* mTrainParamsCVT;

	private ICogImage mTrainImage;

	private ICogRegion mTrainRegion;

	private CogRegionModeConstants mTrainRegionMode;

	private CogImage8Grey mTrainImageMask;

	private int mTrainImageMaskOffsetX;

	private int mTrainImageMaskOffsetY;

	private double mTrainTimeout;

	private bool mTrainTimeoutEnabled;

	private CogTransform2DLinear mOrigin;

	private const long Sf0 = 1L;

	/// <summary>
	/// Single-bit change flags that are ORed into the change set passed to OnChanged, so one event
	/// can report several changed properties.
	/// </summary>
	public const long SfTrainImage = 1L;

	public const long SfTrainRegion = 2L;

	public const long SfTrainRegionMode = 4L;

	public const long SfTrainImageMask = 8L;

	public const long SfTrainImageMaskOffsetX = 16L;

	public const long SfTrainImageMaskOffsetY = 32L;

	public const long SfTrained = 64L;

	public const long SfGrainLimitCoarse = 128L;

	public const long SfGrainLimitFine = 256L;

	public const long SfGrainLimitCoarseAutoSelect = 512L;

	public const long SfGrainLimitFineAutoSelect = 1024L;

	public const long SfFeatureThreshold = 2048L;

	public const long SfTrainTimeout = 4096L;

	public const long SfTrainTimeoutEnabled = 8192L;

	public const long SfOrigin = 16384L;

	public const long SfCreateTrainedGraphics = 32768L;

	/// <summary>
	/// First free bit after the flags above, for use by derived types.
	/// </summary>
	protected const long SfNextSf = 65536L;

	/// <summary>
	/// Unhooks before the native release so that the image and region no longer call back into this
	/// object after it is gone.
	/// </summary>
	private void DisposeManagedAndNative()
	{
		UnhookEvents(mTrainImage);
		UnhookEvents(mTrainRegion);
		ReleaseNativeResources();
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public unsafe bool GrainLimitCoarseAutoSelect
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			ThrowIfDisposed("GrainLimitCoarseAutoSelect");
			// The native field holds a C-style int boolean, which FromCBool turns into a bool.
			return Module1.FromCBool(*(int*)mTrainParamsCVT);
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			ThrowIfDisposed("GrainLimitCoarseAutoSelect");
			int num = Module1.ToCBool(value);
			// Values are compared in their native int form, so setting the current value neither
			// untrains the pattern nor raises an event.
			if (num != *(int*)mTrainParamsCVT)
			{
				// Untraining comes before the write; if it throws, the native field keeps its old
				// value and no event fires.
				long changeSet = internalUntrain() | SfGrainLimitCoarseAutoSelect;
				*(int*)mTrainParamsCVT = num;
				OnChanged(changeSet);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public ICogImage TrainImage
	{
		get
		{
			ThrowIfDisposed("TrainImage");
			return mTrainImage;
		}
		set
		{
			ThrowIfDisposed("TrainImage");
			if (!object.ReferenceEquals(value, mTrainImage))
			{
				long changeSet = internalUntrain() | SfTrainImage;
				// The old image is unhooked before the new one is hooked, so at most one image's
				// Changed event drives Untrain; HookEvents and UnhookEvents skip null.
				UnhookEvents(mTrainImage);
				mTrainImage = value;
				HookEvents(value);
				OnChanged(changeSet);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public ICogRegion TrainRegion
	{
		get
		{
			ThrowIfDisposed("TrainRegion");
			return mTrainRegion;
		}
		set
		{
			ThrowIfDisposed("TrainRegion");
			if (!object.ReferenceEquals(value, mTrainRegion))
			{
				long changeSet = internalUntrain() | SfTrainRegion;
				UnhookEvents(mTrainRegion);
				mTrainRegion = value;
				HookEvents(value);
				OnChanged(changeSet);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public CogRegionModeConstants TrainRegionMode
	{
		get
		{
			ThrowIfDisposed("TrainRegionMode");
			return mTrainRegionMode;
		}
		set
		{
			ThrowIfDisposed("TrainRegionMode");
			switch (value)
			{
			// Any mode other than the two listed throws before any state changes.
			default:
			{
				string @string = CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkRegionModeInvalid);
				throw new ArgumentOutOfRangeException("value", @string);
			}
			case CogRegionModeConstants.PixelAlignedBoundingBox:
			case CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask:
				if (value != mTrainRegionMode)
				{
					long changeSet = internalUntrain() | SfTrainRegionMode;
					mTrainRegionMode = value;
					OnChanged(changeSet);
				}
				break;
			}
		}
	}

	/// <summary>
	/// The mask is replaced by reference only and is not hooked, so edits to its pixels do not
	/// untrain the pattern.
	/// </summary>
	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public CogImage8Grey TrainImageMask
	{
		get
		{
			ThrowIfDisposed("TrainImageMask");
			return mTrainImageMask;
		}
		set
		{
			ThrowIfDisposed("TrainImageMask");
			if (!object.ReferenceEquals(value, mTrainImageMask))
			{
				long changeSet = internalUntrain() | SfTrainImageMask;
				mTrainImageMask = value;
				OnChanged(changeSet);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public int TrainImageMaskOffsetX
	{
		get
		{
			ThrowIfDisposed("TrainImageMaskOffsetX");
			return mTrainImageMaskOffsetX;
		}
		set
		{
			ThrowIfDisposed("TrainImageMaskOffsetX");
			if (value != mTrainImageMaskOffsetX)
			{
				long changeSet = internalUntrain() | SfTrainImageMaskOffsetX;
				mTrainImageMaskOffsetX = value;
				OnChanged(changeSet);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public int TrainImageMaskOffsetY
	{
		get
		{
			ThrowIfDisposed("TrainImageMaskOffsetY");
			return mTrainImageMaskOffsetY;
		}
		set
		{
			ThrowIfDisposed("TrainImageMaskOffsetY");
			if (value != mTrainImageMaskOffsetY)
			{
				long changeSet = internalUntrain() | SfTrainImageMaskOffsetY;
				mTrainImageMaskOffsetY = value;
				OnChanged(changeSet);
			}
		}
	}

	/// <summary>
	/// Negative values throw, and zero is accepted; changing the timeout never untrains, so the
	/// only flag raised is SfTrainTimeout.
	/// </summary>
	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public double TrainTimeout
	{
		get
		{
			ThrowIfDisposed("TrainTimeout");
			return mTrainTimeout;
		}
		set
		{
			ThrowIfDisposed("TrainTimeout");
			if (value < 0.0)
			{
				string @string = CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0);
				throw new ArgumentOutOfRangeException("TrainTimeout", @string);
			}
			if (value != mTrainTimeout)
			{
				mTrainTimeout = value;
				OnChanged(SfTrainTimeout);
			}
		}
	}

	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public bool TrainTimeoutEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			ThrowIfDisposed("TrainTimeoutEnabled");
			return mTrainTimeoutEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			ThrowIfDisposed("TrainTimeoutEnabled");
			if (value != mTrainTimeoutEnabled)
			{
				mTrainTimeoutEnabled = value;
				OnChanged(SfTrainTimeoutEnabled);
			}
		}
	}

	/// <summary>
	/// Origin rejects null, and replacing it raises SfOrigin without untraining.
	/// </summary>
	[CogFilterThreshold(CogFilterThresholdConstants.Default)]
	public CogTransform2DLinear Origin
	{
		get
		{
			ThrowIfDisposed("Origin");
			return mOrigin;
		}
		set
		{
			ThrowIfDisposed("Origin");
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			if (!object.ReferenceEquals(value, mOrigin))
			{
				mOrigin = value;
				OnChanged(SfOrigin);
			}
		}
	}

	/// <summary>
	/// Raises Changed only when internalUntrain reports that the pattern was trained, so calling it
	/// on an untrained pattern is silent.
	/// </summary>
	public void Untrain()
	{
		ThrowIfDisposed("Untrain");
		long num = internalUntrain();
		if (num != 0L)
		{
			OnChanged(num);
		}
	}

	/// <summary>
	/// Registers the native persistent types for 8-bit pixels and several transform kinds with the
	/// native type registry, throwing on any error code.
	/// </summary>
	private void RegisterCVTSerializableTypes()
	{
		Module1.ThrowIfCvtError(Module1.cstd_persistentTypeRegisterType_cimg_pixels8());
		Module1.ThrowIfCvtError(Module1.cstd_persistentTypeRegisterType_cmath_xform());
		Module1.ThrowIfCvtError(Module1.cstd_persistentTypeRegisterType_cmath_xformPerspective());
		Module1.ThrowIfCvtError(Module1.cstd_persistentTypeRegisterType_cmath_xfcomposed());
	}

	/// <summary>
	/// Each public member calls this first; the member name is passed as the exception message.
	/// </summary>
	private void ThrowIfDisposed(string methodName)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("CogPMRedLinePattern", methodName);
		}
	}

	private unsafe long internalUntrain()
	{
		// Trained is read before the native untrain call, because afterwards it would no longer
		// show whether state actually changed.
		bool trained = Trained;
		Module1.ThrowIfCvtError(Module1.cpmrl_pattern_untrain(mPatternCVT));
		if (!trained)
		{
			return 0L;
		}
		// 32832 is SfTrained | SfCreateTrainedGraphics (64 + 32768); for example, changing
		// TrainRegion on a trained pattern raises 2 | 32832 = 32834.
		return 32832L;
	}

	private void HookEvents(ICogRegion trainRegion)
	{
		if (trainRegion != null)
		{
			((ICogChangedEvent)trainRegion).Changed += OnRegionChanged;
		}
	}

	private void HookEvents(ICogImage trainImage)
	{
		if (trainImage != null)
		{
			((ICogChangedEvent)trainImage).Changed += OnImageChanged;
		}
	}

	private void UnhookEvents(ICogRegion trainRegion)
	{
		if (trainRegion != null)
		{
			((ICogChangedEvent)trainRegion).Changed -= OnRegionChanged;
		}
	}

	private void UnhookEvents(ICogImage trainImage)
	{
		if (trainImage != null)
		{
			((ICogChangedEvent)trainImage).Changed -= OnImageChanged;
		}
	}

	/// <summary>
	/// Any change to the train image untrains the pattern.
	/// </summary>
	private void OnImageChanged(object sender, CogChangedEventArgs e)
	{
		Untrain();
	}

	private void OnRegionChanged(object sender, CogChangedEventArgs e)
	{
		// A region change whose flags all fall outside this mask is ignored.
		if ((e.StateFlags & -262143L) == 0L)
		{
			return;
		}
		Type type = sender.GetType();
		// For CogPolygon and CogGeneralContour senders, a narrower mask is applied, so changes
		// limited to the bits outside it leave the pattern trained; every other change, and every
		// other region type, untrains.
		if (!(type == typeof(CogPolygon)) || (e.StateFlags & -123145302310913L) != 0L)
		{
			if (!(type == typeof(CogGeneralContour)) || (e.StateFlags & -1924145348609L) != 0L)
			{
				Untrain();
			}
		}
	}

	/// <summary>
	/// With disposing false, only the native resources are released, because other managed objects
	/// must not be touched on that path.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DisposeManagedAndNative();
			return;
		}
		ReleaseNativeResources();
	}

	/// <summary>
	/// SuppressFinalize follows the full dispose so that the native release does not run a second
	/// time through a finalizer.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
