/*
 * Holds the settings for a Trevista processing object and keeps a native processor pointer
 * alongside them. Each instance property first calls ThrowIfDisposed and validates input where a
 * range is enforced. It then stores the value and, only when the value differs from the stored
 * one, passes OnChanged a single bit flag from the Sf constants. Among these properties, only
 * ProcessorType, CpuProcessingThreadCountMax and GPUDeviceIndex also call RemakeProcessor after
 * OnChanged. All three constructors set the same defaults and end with RemakeProcessor, and
 * Dispose routes to DisposeAll or DisposeMem depending on the disposing flag.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Trevista
{
	[Serializable]
	public partial class CogTrevista : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>
		/// Read by ThrowIfDisposed at the start of every instance property, and by the copy
		/// constructor on its source. NonSerialized keeps it out of the serialized state.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed = false;
		/// <summary>
		/// Excluded from serialization and initialized to the enum's zero value.
		/// </summary>
		[NonSerialized]
		private CogImageInterlacedLightingSequenceTypeConstants mCachedSeq = default(CogImageInterlacedLightingSequenceTypeConstants);

		/// <summary>
		/// With disposing true, cleanup goes through DisposeAll, which calls DisposeMem. With
		/// false, which is the path a finalizer takes in this pattern, DisposeMem is called
		/// directly, so both paths reach DisposeMem. The attribute lets corrupted-state exceptions,
		/// such as access violations, be handled within this method on .NET Framework.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				DisposeAll();
			else
				DisposeMem();
		}

		/// <summary>
		/// This is the explicit-disposal path and adds nothing beyond DisposeMem. Cleanup that must
		/// run only when Dispose(true) is called belongs here, around that call.
		/// </summary>
		private void DisposeAll()
		{
			DisposeMem();
		}

		public void Dispose()
		{
			// Passing true selects the DisposeAll path.
			Dispose(true);
			// Tells the runtime not to run a finalizer for this object, because cleanup has
			// already been done.
			GC.SuppressFinalize(this);
		}

		public double DomeDiameter
		{
			get
			{
				ThrowIfDisposed("DomeDiameter");
				return mDomeDiameter; 
			}
			set
			{
				ThrowIfDisposed("DomeDiameter");
				// The positivity check runs on the incoming double, before it is narrowed to
				// float.
				if (value <= 0)
					throw new ArgumentOutOfRangeException(
						"DomeDiameter", 
						CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), 
						Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2, "value", "0")
						);
				float newDomeDiameter = (float)value;

				// The change test compares after narrowing. For example, 300.00000001 rounds to
				// 300f, equals the default 300f, and raises no OnChanged.
				if (mDomeDiameter != newDomeDiameter)
				{
					mDomeDiameter = newDomeDiameter;
					// Sf0 and SfDomeDiameter are both 1, so this flag identifies the dome
					// diameter.
					OnChanged(Sf0);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public double SensorPixelSize
		{
			get 
			{ 
				ThrowIfDisposed("SensorPixelSize");
				return mSensorPixelSize; 
			}
			set
			{
				ThrowIfDisposed("SensorPixelSize");
				// No range check is applied here. Any double is narrowed, so 0.1 is stored as 0.1f
				// and reads back as about 0.10000000149.
				float newSensorPixelSize = (float)value;

				if (mSensorPixelSize != newSensorPixelSize)
				{
					mSensorPixelSize = newSensorPixelSize;
					OnChanged(SfSensorPixelSize);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public double SensorCompensationModifier
		{
			get
			{
				ThrowIfDisposed("SensorCompensationModifier");
				return mSensorCompensationModifier;
			}
			set
			{
				ThrowIfDisposed("SensorCompensationModifier");
				float newValue = (float)value;
				// The test runs on the narrowed float and includes both ends. For example, -1 and
				// 1 pass and 1.5 throws, while 1.00000001 rounds to 1f and passes.
				if ((newValue < -1.0f) || (newValue > 1.0f))
					throw new ArgumentOutOfRangeException(
						"SensorCompensationModifier",
						CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
						Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "value", "-1", "1")
						);

				if (mSensorCompensationModifier != newValue)
				{
					mSensorCompensationModifier = newValue;
					OnChanged(SfSensorCompensationModifier);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShadingImage1Params
		{
			get 
			{
				ThrowIfDisposed("ShadingImage1Params");
				return mShadingImage1Params; 
			}
			set 
			{
				ThrowIfDisposed("ShadingImage1Params");
				// Null is rejected. The setter stores the caller's own instance rather than a
				// copy, so later edits to that object show through this property without this
				// class raising OnChanged.
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShadingImage1Params != value)
				{
					mShadingImage1Params = value;
					OnChanged( SfShadingImage1Params);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShadingImage2Params
		{
			get 
			{
				ThrowIfDisposed("ShadingImage2Params");
				return mShadingImage2Params; 
			}
			set 
			{
				// Same store-the-instance rule as ShadingImage1Params, flagged with
				// SfShadingImage2Params.
				ThrowIfDisposed("ShadingImage2Params");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShadingImage2Params != value)
				{
					mShadingImage2Params = value;
					OnChanged( SfShadingImage2Params );
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShadingImage3Params
		{
			get 
			{
				ThrowIfDisposed("ShadingImage3Params");
				return mShadingImage3Params; 
			}
			set 
			{
				// Same rule again, flagged with SfShadingImage3Params.
				ThrowIfDisposed("ShadingImage3Params");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShadingImage3Params != value)
				{
					mShadingImage3Params = value;
					OnChanged( SfShadingImage3Params);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShadingImage4Params
		{
			get 
			{
				ThrowIfDisposed("ShadingImage4Params");
				return mShadingImage4Params; 
			}
			set 
			{
				// Same rule again, flagged with SfShadingImage4Params.
				ThrowIfDisposed("ShadingImage4Params");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShadingImage4Params != value)
				{
					mShadingImage4Params = value;
					OnChanged( SfShadingImage4Params);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShapeHorizontalImageParams
		{
			get 
			{
				ThrowIfDisposed("ShapeHorizontalImageParams");
				return mShapeHorizontalImageParams;
			}
			set 
			{
				// Same rule: the given instance is stored as is, and null throws.
				ThrowIfDisposed("ShapeHorizontalImageParams");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShapeHorizontalImageParams != value)
				{
					mShapeHorizontalImageParams = value;
					OnChanged(SfShapeHorizontalImageParams);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ShapeVerticalImageParams
		{
			get 
			{
				ThrowIfDisposed("ShapeVerticalImageParams");
				return mShapeVerticalImageParams; 
			}
			set 
			{
				// Same rule: the given instance is stored as is, and null throws.
				ThrowIfDisposed("ShapeVerticalImageParams");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mShapeVerticalImageParams != value)
				{
					mShapeVerticalImageParams = value;
					OnChanged(SfShapeVerticalImageParams);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams GreyscaleImageParams
		{
			get
			{
				ThrowIfDisposed("GreyscaleImageParams");
				return mGreyscaleImageParams;
			}
			set
			{
				// Same rule: the given instance is stored as is, and null throws.
				ThrowIfDisposed("GreyscaleImageParams");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mGreyscaleImageParams != value)
				{
					mGreyscaleImageParams = value;
					OnChanged(SfGreyscaleImageParams);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaCommonImageParams ContourImageParams
		{
			get
			{
				ThrowIfDisposed("ContourImageParams");
				return mContourImageParams;
			}
			set
			{
				// Same rule: the given instance is stored as is, and null throws.
				ThrowIfDisposed("ContourImageParams");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mContourImageParams != value)
				{
					mContourImageParams = value;
					OnChanged(SfContourImageParams);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaDepthImageParams DepthImageParams
		{
			get
			{
				ThrowIfDisposed("DepthImageParams");
				return mDepthImageParams;
			}
			set
			{
				// Same rule, with the depth-specific parameter type.
				ThrowIfDisposed("DepthImageParams");
				if (value == null)
					throw new ArgumentNullException("value");

				if (mDepthImageParams != value)
				{
					mDepthImageParams = value;
					OnChanged(SfDepthImageParams);
					// No need to invoke RemakeProcessor();
				}
			}
		}

		public CogTrevistaProcessorTypeConstants ProcessorType
		{
			get
			{
				ThrowIfDisposed("ProcessorType");
				return mProcessorType;
			}
			set
			{
				ThrowIfDisposed("ProcessorType");
				// Accepts any numeric value from CpuOnly to GpuOnly inclusive, so the check
				// depends on the enum's declaration order. An integer cast beyond GpuOnly throws.
				if ((value < CogTrevistaProcessorTypeConstants.CpuOnly) || (value > CogTrevistaProcessorTypeConstants.GpuOnly))
					throw new ArgumentOutOfRangeException("ProcessorType", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1, "ProcessorType"));

				if (mProcessorType != value)
				{
					mProcessorType = value;
					OnChanged(SfProcessorType);
					// Runs after OnChanged and only on a real change, so assigning the current
					// type again does not rebuild.
					RemakeProcessor();
				}
			}
		}

		//
		// Optional limit on the number of cpu threads created by the processor. Must not be negative.
		//
		public int CpuProcessingThreadCountMax
		{
			get
			{
				ThrowIfDisposed("CpuProcessingThreadCountMax");
				return mCpuProcessingThreadCountMax;
			}
			set
			{
				ThrowIfDisposed("CpuProcessingThreadCountMax");
				// Zero passes this check, and the default is 4.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("CpuProcessingThreadCountMax", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2, "value", "0"));
				}

				if (mCpuProcessingThreadCountMax != value)
				{
					mCpuProcessingThreadCountMax = value;
					OnChanged(SfCpuProcessingThreadCountMax);
					// As with ProcessorType, a real change raises OnChanged and then
					// RemakeProcessor. Repeating the same number does neither.
					RemakeProcessor();
				}
			}
		}

		//
		// Optional property defining which GPU device to use. Must not be negative.
		//
		public int GPUDeviceIndex
		{
			get
			{
				ThrowIfDisposed("GPUDeviceIndex");
				return mGPUDeviceIndex;
			}
			set
			{
				ThrowIfDisposed("GPUDeviceIndex");
				// Only negativity is checked here; whether the index names a present device is not
				// tested in this setter.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("GPUDeviceIndex", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2, "value", "0"));
				}

				if (mGPUDeviceIndex != value)
				{
					mGPUDeviceIndex = value;
					OnChanged(SfGPUDeviceIndex);
					RemakeProcessor();
				}
			}
		}


		/// <summary>
		/// Static and without the disposal check, so it can be queried before any instance exists.
		/// It asks the Chili utility whether a device for the CUDA backend is supported.
		/// </summary>
		public static bool IsGpuAvailable {
			get { return Chili.AddOn.Util.GPUDeviceIsSupported(Chili.Core.Backend.Cuda); }
		}


		public bool SensorCorrectionEnabled
		{
			get
			{
				ThrowIfDisposed("SensorCorrectionEnabled");
				return mSensorCorrectionEnabled;
			}
			set
			{
				ThrowIfDisposed("SensorCorrectionEnabled");
				// No validation is done and RemakeProcessor is not called; only an actual change
				// raises OnChanged.
				if (value != mSensorCorrectionEnabled)
				{
					mSensorCorrectionEnabled = value;
					OnChanged( SfSensorCorrectionEnabled );
				}
			}
		}

    //
    // Selects the motion modality to be used from now on when processing.
    //
    public CogTrevistaMotionTypeConstants MotionType
    {
      get
      {
        this.ThrowIfDisposed("MotionType");
        return this.mMotionType;
      }
      set
      {
        this.ThrowIfDisposed("MotionType");
        // Only None and RemakeCompleteMotion are accepted, so any other enum member throws even
        // though it is defined.
        if (value != CogTrevistaMotionTypeConstants.None && value != CogTrevistaMotionTypeConstants.RemoveCompleteMotion)
          throw new ArgumentOutOfRangeException("MotionType", CogLocalizer.FormatString(typeof (Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1, "MotionType"));
        if (this.mMotionType == value)
          return;
        this.mMotionType = value;
        this.OnChanged(SfMotionType);
      }
    }

    //
    // Selects the motion filter size to be used from now on.
    //
    public int MotionFilterSize
    {
      get
      {
        this.ThrowIfDisposed("MotionFilterSize");
        return this.mMotionFilterSize;
      }
      set
      {
        this.ThrowIfDisposed("MotionFilterSize");
        // No range check is applied: zero and negative values are stored as given. The default is
        // 71.
        if (this.mMotionFilterSize == value)
          return;
        this.mMotionFilterSize = value;
        this.OnChanged(SfMotionFilterSize);
      }
    }

    //
    // Selects the motion accuracy to be used from now on. Must be greater than 0 and at most 1.
    //
    public double MotionAccuracy
    {
      get
      {
        this.ThrowIfDisposed("MotionAccuracy");
        return this.mMotionAccuracy;
      }
      set
      {
        this.ThrowIfDisposed("MotionAccuracy");
        // Narrowing happens before the range test, so the bounds (0, 1] apply to the float. For
        // example, 1.0 passes, 0.0 throws, and a tiny positive double such as 1e-50 becomes 0f and
        // throws.
        float num = (float) value;
        if (num <= 0.0f || num > 1.0f)
          throw new ArgumentOutOfRangeException("MotionAccuracy", CogLocalizer.FormatString(typeof (Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGTandLE_3, "value", "0.0", "1.0"));
        if (this.mMotionAccuracy == num)
          return;
        this.mMotionAccuracy = num;
        this.OnChanged(SfMotionAccuracy);
      }
    }
    // These constants are used for the OnChanged method.
    public const long SfDomeDiameter = Sf0;
    /// <summary>
    /// Each flag occupies a distinct bit of a long: SfDomeDiameter is 1, SfSensorPixelSize is 2,
    /// and so on up to SfSensorCompensationModifier at 1 &lt;&lt; 18 = 262144. This lets flags be
    /// ORed without overlap.
    /// </summary>
    public const long SfSensorPixelSize = Sf0 << 1;
    public const long SfShadingImage1Params = Sf0 << 2;
    public const long SfShadingImage2Params = Sf0 << 3;
    public const long SfShadingImage3Params = Sf0 << 4;
    public const long SfShadingImage4Params = Sf0 << 5;
    public const long SfShapeHorizontalImageParams = Sf0 << 6;
    public const long SfShapeVerticalImageParams = Sf0 << 7;
    public const long SfGreyscaleImageParams = Sf0 << 8;
    public const long SfContourImageParams = Sf0 << 9;
    public const long SfDepthImageParams = Sf0 << 10;

    public const long SfProcessorType = Sf0 << 11;
    public const long SfSensorCorrectionEnabled = Sf0 << 12;

    // Motion parameters
    public const long SfMotionType = Sf0 << 13;
    public const long SfMotionFilterSize = Sf0 << 14;
    public const long SfMotionAccuracy = Sf0 << 15;

    public const long SfCpuProcessingThreadCountMax = Sf0 << 16;
    public const long SfGPUDeviceIndex = Sf0 << 17;

    public const long SfSensorCompensationModifier = Sf0 << 18;

    /// <summary>
    /// Although private, Sf0 is folded into the public constants at compile time, so changing it
    /// shifts every flag.
    /// </summary>
    private const long Sf0 = 1;
    /// <summary>
    /// Takes bit 19, which is 524288.
    /// </summary>
    public const long SfCreateFloatHistogram = Sf0 << 19;
    /// <summary>
    /// 1 &lt;&lt; 20 = 1048576 is the first bit after this class's flags, so a derived class can
    /// start its own flags here without colliding.
    /// </summary>
    protected const long SfNextSf = Sf0 << 20;

    #region Private data members
		/// <summary>
		/// Raw native pointer that starts null and is excluded from serialization. The copy
		/// constructor never copies it from its source either.
		/// </summary>
		[NonSerialized]
		private unsafe Chili.Trevista.Processor *mProcessor = null;
		/// <summary>
		/// The constructors reassign most of these fields. In the parameterless and deserialization
		/// constructors, however, dome diameter, pixel size and compensation modifier (300, 0.05,
		/// 0) come only from these initializers.
		/// </summary>
		private float mDomeDiameter = 300f;
		private float mSensorPixelSize = 0.05f;
		private float mSensorCompensationModifier = 0f;
		private CogTrevistaCommonImageParams mShadingImage1Params;
		private CogTrevistaCommonImageParams mShadingImage2Params;
		private CogTrevistaCommonImageParams mShadingImage3Params;
		private CogTrevistaCommonImageParams mShadingImage4Params;
		private CogTrevistaCommonImageParams mShapeHorizontalImageParams;
		private CogTrevistaCommonImageParams mShapeVerticalImageParams;
		private CogTrevistaCommonImageParams mGreyscaleImageParams;
		private CogTrevistaCommonImageParams mContourImageParams;
		private CogTrevistaDepthImageParams mDepthImageParams;
		private CogTrevistaProcessorTypeConstants mProcessorType = CogTrevistaProcessorTypeConstants.CpuOnly;
		private int mCpuProcessingThreadCountMax = 4;
		private int mGPUDeviceIndex = 0; 
		private bool mSensorCorrectionEnabled = false;
		private CogTrevistaMotionTypeConstants mMotionType = CogTrevistaMotionTypeConstants.None;
		private int mMotionFilterSize = 71;
		private float mMotionAccuracy = 0.5f;
    #endregion Private data members

    #region Constructors
    /// <summary>
    /// Hands info to the base constructor, then sets the image parameters, processor and motion
    /// fields to the same defaults as the parameterless constructor. RemakeProcessor is called
    /// last.
    /// </summary>
    protected unsafe CogTrevista(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
      : base(info, ctxt)
    {
		mShadingImage1Params = new CogTrevistaCommonImageParams();
		mShadingImage2Params = new CogTrevistaCommonImageParams();
		mShadingImage3Params = new CogTrevistaCommonImageParams();
		mShadingImage4Params = new CogTrevistaCommonImageParams();
		mShapeHorizontalImageParams = new CogTrevistaCommonImageParams (false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
		mShapeVerticalImageParams = new CogTrevistaCommonImageParams (false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
		mGreyscaleImageParams = new CogTrevistaCommonImageParams (0, 1);
		mContourImageParams = new CogTrevistaCommonImageParams (-0.2f, 0.2f);
		mDepthImageParams = new CogTrevistaDepthImageParams (-1, 1);
		mProcessorType = CogTrevistaProcessorTypeConstants.CpuOnly;
		mCpuProcessingThreadCountMax = 4;
		mGPUDeviceIndex = 0;
		mSensorCorrectionEnabled = false;
		mMotionType = CogTrevistaMotionTypeConstants.None;
		mMotionFilterSize = 71;
		mMotionAccuracy = 0.5f;
      RemakeProcessor();
    }

    public unsafe CogTrevista(CogTrevista other)
    {
		// Defaults are assigned first; the values below then overwrite them with copies from
		// other.
		mShadingImage1Params = new CogTrevistaCommonImageParams();
		mShadingImage2Params = new CogTrevistaCommonImageParams();
		mShadingImage3Params = new CogTrevistaCommonImageParams();
		mShadingImage4Params = new CogTrevistaCommonImageParams();
		mShapeHorizontalImageParams = new CogTrevistaCommonImageParams (false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
		mShapeVerticalImageParams = new CogTrevistaCommonImageParams (false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
		mGreyscaleImageParams = new CogTrevistaCommonImageParams (0, 1);
		mContourImageParams = new CogTrevistaCommonImageParams (-0.2f, 0.2f);
		mDepthImageParams = new CogTrevistaDepthImageParams (-1, 1);
		mProcessorType = CogTrevistaProcessorTypeConstants.CpuOnly;
		mCpuProcessingThreadCountMax = 4;
		mGPUDeviceIndex = 0;
		mSensorCorrectionEnabled = false;
		mMotionType = CogTrevistaMotionTypeConstants.None;
		mMotionFilterSize = 71;
		mMotionAccuracy = 0.5f;
      // Other must be non-null and not yet disposed; otherwise construction fails before any of
      // its values are read.
      if (other == null)
        throw new ArgumentNullException("other");
      if (other.mIsDisposed)
        throw new ObjectDisposedException("CogTrevista", "other");
      mDomeDiameter = other.mDomeDiameter;
      mSensorPixelSize = other.mSensorPixelSize;
      mSensorCompensationModifier = other.mSensorCompensationModifier;
      // Each parameter object is built anew from other's, so this instance holds its own parameter
      // instances instead of sharing other's.
      mShadingImage1Params = new CogTrevistaCommonImageParams(other.mShadingImage1Params);
      mShadingImage2Params = new CogTrevistaCommonImageParams(other.mShadingImage2Params);
      mShadingImage3Params = new CogTrevistaCommonImageParams(other.mShadingImage3Params);
      mShadingImage4Params = new CogTrevistaCommonImageParams(other.mShadingImage4Params);
      mShapeHorizontalImageParams = new CogTrevistaCommonImageParams(other.mShapeHorizontalImageParams);
      mShapeVerticalImageParams = new CogTrevistaCommonImageParams(other.mShapeVerticalImageParams);
      mGreyscaleImageParams = new CogTrevistaCommonImageParams(other.mGreyscaleImageParams);
      mContourImageParams = new CogTrevistaCommonImageParams(other.mContourImageParams);
      mDepthImageParams = new CogTrevistaDepthImageParams(other.mDepthImageParams);
      mProcessorType = other.mProcessorType;
      mCpuProcessingThreadCountMax = other.mCpuProcessingThreadCountMax;
      mGPUDeviceIndex = other.mGPUDeviceIndex;
      mSensorCorrectionEnabled = other.mSensorCorrectionEnabled;
      mMotionType = other.mMotionType;
      mMotionFilterSize = other.mMotionFilterSize;
      mMotionAccuracy = other.mMotionAccuracy;
      // Called once, after every field holds its copied value.
      RemakeProcessor();
    }

    /// <summary>
    /// Builds the default configuration: CPU-only processing with at most 4 threads, GPU index 0,
    /// sensor correction off, no motion handling, filter size 71 and accuracy 0.5.
    /// </summary>
    public unsafe CogTrevista()
    {
      mShadingImage1Params = new CogTrevistaCommonImageParams();
      mShadingImage2Params = new CogTrevistaCommonImageParams();
      mShadingImage3Params = new CogTrevistaCommonImageParams();
      mShadingImage4Params = new CogTrevistaCommonImageParams();
      mShapeHorizontalImageParams = new CogTrevistaCommonImageParams(false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
      mShapeVerticalImageParams = new CogTrevistaCommonImageParams(false, CogTrevistaImageTypeConstants.UInt8, -0.6f, 0.6f);
      mGreyscaleImageParams = new CogTrevistaCommonImageParams(0, 1);
      mContourImageParams = new CogTrevistaCommonImageParams(-0.2f, 0.2f);
      mDepthImageParams = new CogTrevistaDepthImageParams(-1, 1);
      mProcessorType = CogTrevistaProcessorTypeConstants.CpuOnly;
      mCpuProcessingThreadCountMax = 4;
      mGPUDeviceIndex = 0;
      mSensorCorrectionEnabled = false;
      mMotionType = CogTrevistaMotionTypeConstants.None;
      mMotionFilterSize = 71;
      mMotionAccuracy = 0.5f;
      RemakeProcessor();
    }
    #endregion Constructors

    #region Protected implementation methods
    /// <summary>
    /// Shared guard for the instance properties. It uses "CogTrevista" as the exception's object
    /// name and passes methodName as its message.
    /// </summary>
    private void ThrowIfDisposed(string methodName)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("CogTrevista", methodName);
    }
    #endregion Protected implementation methods
  }
}
