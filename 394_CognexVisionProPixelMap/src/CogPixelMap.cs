using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.PixelMap.Resources;

namespace Cognex.VisionPro.PixelMap
{
  /// <summary>
  /// Used for getting and setting reference points, and setting the input depth of images.
  /// </summary>
  [Serializable()]
  public partial class CogPixelMap : CogSerializableChangedEventBase, System.IDisposable
  {
    private const long Sf0 = 1L;
    /// <summary>
    /// The bit flag for the number of reference points.
    /// </summary>
    public const long SfNumReferencePoints = Sf0;
    /// <summary>
    /// The bit flag for the output depth.
    /// </summary>
    public const long SfOutputDepth = 2L;
    /// <summary>
    /// The bit flag for the get accessor for input depth.
    /// </summary>
    public const long SfGetInputDepth = 4L;
    /// <summary>
    /// The bit flag for the output scale.
    /// </summary>
    public const long SfOutputScale = 8L;
    /// <summary>
    /// The bit flag for the output offset.
    /// </summary>
    public const long SfOutputOffset = 16L;
    /// <summary>
    /// The bit flag for the output inverted flag.
    /// </summary>
    public const long SfOutputInverted = 32L;
    /// <summary>
    /// The bit flag for the get accessor for reference point input.
    /// </summary>
    public const long SfGetReferencePointInput = 64L;
    /// <summary>
    /// The bit flag for the get accessor for reference point output.
    /// </summary>
    public const long SfGetReferencePointOutput = 128L;
    /// <summary>
    /// The bit flag for the compute map parameters.
    /// </summary>
    public const long SfComputeMapParams = 256L;
    /// <summary>
    /// The bit flag for the auto compute enabled flag.
    /// </summary>
    public const long SfAutoComputeEnabled = 512L;
    /// <summary>
    /// The bit flag for the use default non-visible pixel value flag.
    /// </summary>
    public const long SfUseDefaultNonVisiblePixelValue = 1024L;
    /// <summary>
    /// The bit flag for the non-visible pixel value.
    /// </summary>
    public const long SfNonVisiblePixelValue = 2048L;
    /// <summary>
    /// The bid flag for the only using the region to compute ref pointss.
    /// </summary>
    public const long SfOnlyUseRegionToComputeRefPoints = 4096L;
    /// <summary>
    /// The bit flag for the get reference point input absolute.
    /// </summary>
    public const long SfGetReferencePointInputAbsolute = 8192L;
    /// <summary>
    /// The bit flag for the get reference point output absolute.
    /// </summary>
    public const long SfGetReferencePointOutputAbsolute = 16384L;
    protected new const long SfNextSf = 32768L;

    private CogPixelMapImageDepthConstants mOutputDepth;
    private double mOutputScale;
    private int mOutputOffset;
    private bool mOutputInverted;
    private CogPixelMapComputeParams mComputeMapParams;
    private bool mAutoComputeEnabled;
    private int mNonVisiblePixelValue;
    private bool mUseDefaultNonVisiblePixelValue;
    private bool mOnlyUseRegionToComputeRefPoints;
    private CogPixelMapImageDepthConstants mInputDepth;
    [NonSerialized]
    private bool mMapInvalid;
    [NonSerialized]
    private int mMaxInGrey;
    [NonSerialized]
    private int mMaxOutGrey;
    [NonSerialized]
    private bool mIsDisposed;
    [NonSerialized]
    private int mLutSize8;
    [NonSerialized]
    private int mLutSize16;
    [NonSerialized]
    private unsafe NativeByteLut* mLut8;
    [NonSerialized]
    private unsafe NativeWordLut* mLut16;
    [NonSerialized]
    private unsafe NativePointVector* mRefPoints;

    /// <summary>
    /// Constructs a object.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2004:RemoveCallsToGCKeepAlive")]
    protected unsafe CogPixelMap(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
    {
      // Members first appearing in the first version
      mOnlyUseRegionToComputeRefPoints = false;

      // Members first appearing in a version later than the first version

      mMapInvalid = true;
      mLut8=null;
      mLut16=null;
      // Give this an initial size of 0, rather than letting it have any garbage value
      // because if SetUpMap fails, ~CogPixelMap's attempt to free it may cause a crash
      mLutSize8 = 0;
      mLutSize16 = 0;
      
      
      // Each native point vector is allocated as 24 bytes and later released by
      // ReleaseNativeResources with the same size, so the two sizes must be kept equal. A null
      // result leaves mRefPoints null.
      NativePointVector* points = (NativePointVector*)PixelMapNative.Allocate(24);
      mRefPoints = points != null ? PixelMapNative.ConstructPointVector(points) : null;
      // At this point mInputDepth and mOutputDepth still hold their default values, because
      // SetObjectData runs later. These limits are computed again once the stored depths have been
      // restored.
      mMaxInGrey = maxGrey(mInputDepth);
      mMaxOutGrey = maxGrey(mOutputDepth);

      // When this object is serialized with a derived class, a "stub"
      // (uninitialized version) is created before deserializing it.  If it is not
      // properly initialized, it will sometimes cause an ObjectDisposedException.
      if (mComputeMapParams == null)
      {
        mComputeMapParams = new CogPixelMapComputeParams();
        mAutoComputeEnabled = false;
        mUseDefaultNonVisiblePixelValue = true;
        mNonVisiblePixelValue = 0;
      }

      // The serialized fields are filled in here, after the defaults above, so any stored value
      // overrides those defaults. The reference points are not written by the base serializer and
      // are restored separately below.
      CogSerializationSurrogate.SetObjectData(this,Info,Ctxt);
      mMaxInGrey = maxGrey(mInputDepth);
      mMaxOutGrey = maxGrey(mOutputDepth);
      
      System.String LPointsKey="_ReferencePoints";
      // The key must match the one GetObjectData writes, or the saved points will not be found
      // when loading.
      PixelMapNative.DeserializePoints(LPointsKey,mRefPoints,Info,Ctxt);
      // empty reference point sets were broken before XML
      if (PixelMapNative.PointCount(mRefPoints) == 0)
      {
        // Streams that hold no points are given a fresh linear map, so a loaded object never has
        // an empty point set.
        ResetLinear(2);
      }
	   // This keeps the object reachable until the native calls above have finished, so the
	   // finalizer cannot free mRefPoints while they still use it.
	   System.GC.KeepAlive(this);
    }


    /// <summary>
    /// Constructs a CogPixelMap that is a copy of the other.
    /// </summary>
    /// <param name="Other">The object to be copied.</param>
    /// <exception cref="ArgumentException"></exception>
    public unsafe CogPixelMap(CogPixelMap Other)
    {
      if (Other==null)
        throw new ArgumentNullException("Other");
     
      // A disposed source has already released its native points and its compute parameters, so
      // there would be nothing valid to copy.
      if (Other.mIsDisposed)
        throw new ArgumentException("Other");
      mAutoComputeEnabled=Other.mAutoComputeEnabled;
      // The compute parameters are copied rather than shared, so a later change to one object's
      // parameters does not show up in the other.
      mComputeMapParams=new CogPixelMapComputeParams(Other.mComputeMapParams);
      mUseDefaultNonVisiblePixelValue=Other.mUseDefaultNonVisiblePixelValue;
      mNonVisiblePixelValue=Other.mNonVisiblePixelValue;
      mOnlyUseRegionToComputeRefPoints=Other.mOnlyUseRegionToComputeRefPoints;

      NativePointVector* points = (NativePointVector*)PixelMapNative.Allocate(24);
      mRefPoints = points != null ? PixelMapNative.ConstructPointVector(points) : null;
      // This copies the source's points into a separately allocated vector, and the two objects
      // then own their vectors independently. The lookup tables are not copied; they are rebuilt
      // on first use because mMapInvalid is set below.
      PixelMapNative.CopyPoints(mRefPoints,Other.mRefPoints);  
      
      // Shared or copied symbols            
      mIsDisposed=false;


      mOutputDepth = Other.mOutputDepth;
      mOutputScale = Other.mOutputScale;
      mOutputOffset = Other.mOutputOffset;
      mOutputInverted = Other.mOutputInverted;
      mInputDepth = Other.mInputDepth;
      mMaxInGrey = maxGrey(mInputDepth);
      mMaxOutGrey = maxGrey(mOutputDepth);
      // Symbols that start uninitialized
      mLut8=null;
      mLut16=null;
      mMapInvalid=true;
    }

    /// <summary>
    /// Constructs a CogPixelMap with default settings.
    /// </summary>
    public unsafe CogPixelMap()
    {
      mOutputDepth = CogPixelMapImageDepthConstants.Grey;
      mOutputScale=1;
      mOutputOffset =0;
      mOutputInverted=false;
      mAutoComputeEnabled=true;
      mNonVisiblePixelValue=0;
      mUseDefaultNonVisiblePixelValue=true;
      mOnlyUseRegionToComputeRefPoints=false;
      // The input depth defaults to Grey16, and mMaxInGrey is set to match it directly: 65536 is
      // the same value maxGrey returns for Grey16.
      mInputDepth=CogPixelMapImageDepthConstants.Grey16;
      
      mMapInvalid=true;
      mIsDisposed=false;
      // create the compute map param
      mComputeMapParams=new CogPixelMapComputeParams();
      // now create the reference point list
      NativePointVector* points = (NativePointVector*)PixelMapNative.Allocate(24);
      mRefPoints = points != null ? PixelMapNative.ConstructPointVector(points) : null;
      // This reserves room for 256 points ahead of time. It does not add any points, so a new
      // object starts with zero reference points.
      PixelMapNative.ReservePoints(mRefPoints, 256);

      mLut8=null;
      mLut16=null;
      mMaxInGrey=65536;
      mMaxOutGrey=maxGrey(mOutputDepth);
    }

    /// <summary>
    /// Releases resources used by the object.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    ~CogPixelMap() {
      // The finalizer also calls into the native release path. ReleaseNativeResources is guarded
      // by mIsDisposed, so after an explicit Dispose the finalizer frees nothing a second time.
      DisposeManaged();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      // Both branches end in ReleaseNativeResources, so the value of disposing only changes which
      // path reaches it.
      if (disposing) {
        DisposeManaged();
      } else {
        ReleaseNativeResources();
      }
    }

    public sealed override void Dispose() {
      Dispose(true);
      // After an explicit Dispose the finalizer is not needed, since all native memory has already
      // been freed.
      GC.SuppressFinalize(this);
    }

    private unsafe void DisposeManaged() {
      ReleaseNativeResources();
    }


    /// <summary>
    /// This frees each lookup table and the point vector with the same 24-byte size used to
    /// allocate them, then sets each pointer to null. It runs only once; every later call only sets
    /// mIsDisposed again.
    /// </summary>
    private unsafe void ReleaseNativeResources() {
      if (!mIsDisposed) {
        var lut8 = mLut8;
        if (lut8 != null) {
          PixelMapNative.DestroyByteLut(lut8);
          PixelMapNative.Free(lut8, 24);
          mLut8=null;
        }
        var lut16 = mLut16;
        if (lut16 != null) {
          PixelMapNative.DestroyWordLut(lut16);
          PixelMapNative.Free(lut16, 24);
          mLut16=null;
        }
        var points = mRefPoints;
        if (points != null) {
          PixelMapNative.DestroyPointVector(points);
          PixelMapNative.Free(points, 24);
          mRefPoints=null;
        }
        // Dropping the compute parameters means that ComputeMapParams must refuse access after
        // disposal, which the disposed check in that property does.
        mComputeMapParams=null;
      }
      mIsDisposed=true;
    }

    #region public properties

    /// <summary>
    /// Gets or sets compute map parameters.
    /// </summary>
    [CogFilterThreshold(CogFilterThresholdConstants.Advanced)]  
    public CogPixelMapComputeParams ComputeMapParams
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ComputeMapParams");
        return mComputeMapParams;
      }
      
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ComputeMapParams");
        if (value == null)
          throw new ArgumentNullException("newValue");
        // Assigning the same instance again raises no change event. A different instance raises
        // SfComputeMapParams even if its contents are equal to the current ones.
        if (!object.ReferenceEquals(value, mComputeMapParams))
        {
          mComputeMapParams=value;
          OnChanged(SfComputeMapParams);
        }
      }
    }

     /// <summary>
    /// Gets or sets the output depth
    /// One of CogPixelMapImageDepthConstants.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// <paramref name="newValue"/> not 
    /// CogPixelMapImageDepthConstants.Grey,
    /// CogPixelMapImageDepthConstants.Grey10,CogPixelMapImageDepthConstants.Grey12,
    /// CogPixelMapImageDepth.Grey14,CogPixelMapImageDepth.Grey16,
    /// CogPixelMapImageDepth.BGR24
    /// </exception>
    public CogPixelMapImageDepthConstants OutputDepth
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputDepth");

        return mOutputDepth;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputDepth");

        // Assigning the current depth again is ignored before validation, so no event is raised.
        // Rgb24 is not in the accepted list and throws.
        if (value != mOutputDepth)
        {
          switch (value)
          {
            case CogPixelMapImageDepthConstants.Grey:
            case CogPixelMapImageDepthConstants.Bgr24:
            case CogPixelMapImageDepthConstants.Grey10:
            case CogPixelMapImageDepthConstants.Grey12:
            case CogPixelMapImageDepthConstants.Grey14:
            case CogPixelMapImageDepthConstants.Grey16:
              mOutputDepth = value;
              // Changing the output depth changes the absolute range for outputs; for example,
              // switching from Grey to Grey16 raises the limit from 256 to 65536. Points already
              // stored as fractions keep their fraction, so their absolute values grow with the
              // new limit.
              mMaxOutGrey = maxGrey(value);
              mMapInvalid = true;
              OnChanged(SfOutputDepth);
              break;
            default:
              throw new ArgumentException("OutputDepth");
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the output scale.  The output pixels are scaled by this
    /// amount.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// <paramref name="newValue"/> is negative.
    /// </exception>=
    public double OutputScale
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputScale");

        return mOutputScale;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputScale");

        // The equality test comes before the range check, so a value equal to the current scale is
        // never validated. Zero is accepted and only negative values throw.
        if (value != mOutputScale)
        {
          if (value < 0)
            throw new ArgumentOutOfRangeException("OutputScale");

          mOutputScale = value;
          mMapInvalid = true;
          OnChanged(SfOutputScale);
        }
      }
    }

    /// <summary>
    /// Gets or sets the output offset.  This integer value is added in after
    /// scaling.
    /// </summary>
    public int OutputOffset
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputOffset");

        return mOutputOffset;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputOffset");

        if (value != mOutputOffset)
        {
          // Any integer is accepted here, including negative values, and no range check is done.
          mOutputOffset = value;
          mMapInvalid = true;
          OnChanged(SfOutputOffset);
        }
      }
    }
    

    /// <summary>
    /// Gets or sets whether the output values are inverted.
    /// </summary>
    public bool OutputInverted
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputInverted");

        return mOutputInverted;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputInverted");

        if (value != mOutputInverted)
        {
          mOutputInverted = value;
          mMapInvalid = true;
          OnChanged(SfOutputInverted);
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the reference points are computed from training
    /// a region instead of an image.
    /// </summary>
    public bool OnlyUseRegionToComputeRefPoints
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OnlyUseRegionToComputeRefPoints");

        return mOnlyUseRegionToComputeRefPoints;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OnlyUseRegionToComputeRefPoints");

        // This flag does not mark the map invalid, because it affects how reference points are
        // computed and not the current lookup table.
        if (value != mOnlyUseRegionToComputeRefPoints)
        {
          mOnlyUseRegionToComputeRefPoints = value;
          OnChanged(SfOnlyUseRegionToComputeRefPoints);
        }
      }
    }
    

    /// <summary>
    /// Gets or sets whether the reference points are automatically
    /// computed for every image.
    /// </summary>
    public bool AutoComputeEnabled
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("AutoComputeEnabled");

        return mAutoComputeEnabled;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("AutoComputeEnabled");

        if (value != mAutoComputeEnabled)
        {
          mAutoComputeEnabled = value;
          OnChanged(SfAutoComputeEnabled);
        }
      }
    }

    /// <summary>
    /// Gets or sets whether to use the default non visible pixels
    /// </summary>
    public bool UseDefaultNonVisiblePixelValue
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("UseDefaultNonVisiblePixelValue");

        return mUseDefaultNonVisiblePixelValue;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("UseDefaultNonVisiblePixelValue");

        if (value != mUseDefaultNonVisiblePixelValue)
        {
          mUseDefaultNonVisiblePixelValue = value;
          OnChanged(SfUseDefaultNonVisiblePixelValue);
        }
      }
    }

    /// <summary>
    /// Gets or sets the non visible pixel value
    /// This value is used for places more than one image outside the region of the
    /// valid image area.
    /// </summary>
    /// <exception cref="ArgumentException">
    /// <paramref name="newValue"/> is more than 65535.
    /// </exception>=
    public int NonVisiblePixelValue
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("NonVisiblePixelValue");

        return mNonVisiblePixelValue;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("NonVisiblePixelValue");

        if (value != mNonVisiblePixelValue)
        {
          // The check does not depend on the output depth: any value from 0 to 65535 is accepted,
          // even when the output is 8-bit.
          if ((value < 0) || (value > 65535))
            throw new ArgumentException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkOutsideImageRangeSupported));

          mNonVisiblePixelValue = value;
          OnChanged(SfNonVisiblePixelValue);
        }
      }
    }

    /// <summary>
    /// Gets the number of warp reference points.
    /// </summary>
    public unsafe int NumReferencePoints
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("NumReferencePoints");

        int num = (int)(PixelMapNative.PointCount(mRefPoints));
	   // This keeps the object alive until the native count has been read.
	   System.GC.KeepAlive(this);
        return num;
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Gets the input depth to use when sampling input pixels.  It is an error 
    /// to sample input pixels when the input depth is not set; that is, to call
    /// GtOutput8 when GetInputDepth() is CogPixelMapImageDepth.Invalid. 
    /// A CogPixelMap that is the input of another CogPixelMap is a special case.
    /// </summary>
    public CogPixelMapImageDepthConstants GetInputDepth()
    {
      // This getter has no disposed check, unlike the properties above.
      return mInputDepth;
    }


    /// <summary>
    /// Sets the input depth to use when sampling input pixels.  
    /// </summary>
    /// <exception cref="CogNullArgumentException" />
    /// <exception cref="CogObjectDisposedException" />
    public void SetInputDepth(ICogImage image)
    {      
      // The depth is recorded, mMaxInGrey is recalculated to match it, the map is invalidated
      // and a change is raised.
      CogPixelMapImageDepthConstants depth = inputDepth(image);
      if (depth != mInputDepth)
      {
        mInputDepth = depth;
        mMaxInGrey = maxGrey(depth);
        mMapInvalid = true;
        OnChanged(SfGetInputDepth);
      }
    }


    /// <summary>
    /// Appends a warp reference point using absolute units which depend on the depth
    /// of the input and output images. 
    /// Values must be in the range 0-256 (CogPixelMapImageDepth.Grey),
    /// 0-1024(CogPixelMapImageDepth.Grey10), 
    /// 0-4096(CogPixelMapImageDepth.Grey12), 0-16384(CogPixelMapImageDepth.Grey14),
    /// 0-65536(CogPixelMapImageDepth.Grey16), 0-65536(CogPixelMapImageDepth.RGB24),
    /// 0-65536(CogPixelMapImageDepth.BGR24).
    /// </summary>
    /// <exception cref="CogArgumentException" />
    /// <exception cref="CogObjectDisposedException" />
    public void AddReferencePointAbsolute(int inputVal, int outputVal)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("AddReferencePointAbsolute");

      int inmax, outmax;

      inmax = mMaxInGrey;
      outmax = mMaxOutGrey;
      // The upper bound is exclusive, so for Grey an input of 255 is stored as 255/256 ≈ 0.996 and
      // 256 is rejected. The value is stored as a fraction of the maximum, not as the raw level.
      if (inputVal>= 0 && inputVal < inmax && outputVal >= 0 && outputVal < outmax)
        AddReferencePoint((double)inputVal/(double)inmax, (double)outputVal/(double)outmax);
      else
      {
        // When both values are out of range, the input error is reported first.
        if (inputVal < 0 || inputVal >= inmax)
          throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadInputValAbs));
        throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadOutputValAbs));
      }
    }

    /// <summary>
    /// Sets the reference point at index using absolute units.
    /// Values must be in the range 0-256 (CogPixelMapImageDepth.Grey),
    /// 0-1024(CogPixelMapImageDepth.Grey10), 0-4096(CogPixelMapImageDepth.Grey12), 0-16384(CogPixelMapImageDepth.Grey14),
    /// 0-65535(CogPixelMapImageDepth.Grey16), 0-65536(CogPixelMapImageDepth.RGB24),
    /// 0-65536(CogPixelMapImageDepth.BGR24).
    /// </summary>
    /// <exception cref="CogArgumentException" />
    /// <exception cref="CogObjectDisposedException" />
    /// <exception cref="CogIndexOutOfRangeException" />
    public unsafe void SetReferencePointAbsolute(int index, int inputVal, int outputVal)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetReferencePointAbsolute");

      // The index is checked here so that a bad index fails before any conversion to a fraction is
      // done.
      if (index < 0 || index >= (int)PixelMapNative.PointCount(mRefPoints))
        throw new ArgumentOutOfRangeException("Index");

      int inmax, outmax;

      inmax = mMaxInGrey;
      outmax = mMaxOutGrey;
      if (inputVal >= 0 && inputVal < inmax && outputVal >= 0 && outputVal < outmax)
        SetReferencePoint(index, (double)inputVal/(double)inmax, (double)outputVal/(double)outmax);
      else
      {
        if (inputVal < 0 || inputVal >= inmax)
          throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadInputValAbs));
        throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadOutputValAbs));
      }
    }

    /// <summary>
    /// Sets the absolute value of the input for the control point at <c>index</c>.
    /// </summary>
    [CogMethodDescriptor("ReferencePointInputAbsolute")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods", MessageId = "1"), 
    System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods", MessageId = "2")]
    public unsafe void SetReferencePointInputAbsolute (int index, int inputVal)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetReferencePointInputAbsolute");

      if (index < 0 || index >= (int)PixelMapNative.PointCount(mRefPoints))
        throw new ArgumentOutOfRangeException("Index");

      int inmax;

      inmax = mMaxInGrey;
      if (inputVal >= 0 && inputVal < inmax)
        SetReferencePointInput(index, (double)inputVal/(double)inmax);
      else
        throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadInputValAbs));
    }

    /// <summary>
    /// Sets the absolute value of the output for the control point at <c>index</c>.
    /// </summary>
    [CogMethodDescriptor("ReferencePointOutputAbsolute")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods", MessageId = "1"),
    System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods", MessageId = "2")]
    public unsafe void SetReferencePointOutputAbsolute(int index, int outputVal)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetReferencePointOutput");

      if (index < 0 || index >= (int)PixelMapNative.PointCount(mRefPoints))
        throw new ArgumentOutOfRangeException("Index");

      int outmax;

      outmax = mMaxOutGrey;
      if (outputVal >= 0 && outputVal < outmax)
        SetReferencePointOutput(index, (double)outputVal/(double)outmax);
      else
        throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogPixelMapResourceKeys), CogPixelMapResourceKeys.RkBadOutputValAbs));
    }


    /// <summary>
    /// Gets a warp reference point using absolute units.  The values depend on the
    /// depth of the input and output images.  Values will be in the 
    /// range 0-65536 (CogPixelMapImageDepth.Grey16) or 0-256(CogPixelMapImageDepth.Grey8).
    /// </summary>
    /// <exception cref="CogObjectDisposedException" />
    public void GetReferencePointAbsolute(int index, out int inputVal, out int outputVal)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetReferencePointAbsolute");

      double outfrac, infrac;
      GetReferencePoint(index, out infrac, out outfrac);
      // Adding 0.1 before truncating absorbs rounding error in the stored fraction. For Grey,
      // 0.99609375 × 256 = 255 exactly, and a value slightly below that (such as 254.9999) still
      // truncates to 255 rather than 254.
      inputVal = (int)(mMaxInGrey * infrac + 0.1);
      outputVal = (int)(mMaxOutGrey * outfrac + 0.1);
    }


    /// <summary>
    /// Gets the absolute value of the input for the control point at <c>index</c>.
    /// </summary>
    [CogMethodDescriptor("ReferencePointInputAbsolute")]
    public int GetReferencePointInputAbsolute(int index)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetReferencePointInputAbsolute");

      double infrac;

      infrac = GetReferencePointInput(index);
      return (int)(mMaxInGrey * infrac + 0.1);
    }


    /// <summary>
    /// Gets the absolute value of the output for the control point at <c>index</c>.
    /// </summary>
    [CogMethodDescriptor("ReferencePointOutputAbsolute")]
    public int GetReferencePointOutputAbsolute(int index)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetReferencePointOutputAbsolute");

      double outfrac;

      outfrac = GetReferencePointOutput(index);
      return (int)(mMaxOutGrey * outfrac + 0.1);
    }


    /// <summary>
    /// Clears all warp points.
    /// </summary>
    /// <exception cref="CogObjectDisposedException" />=
    public unsafe void ClearReferencePoints()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("ClearReferencePoints");

      // Clearing an empty set is ignored, so it neither invalidates the map nor raises an event.
      if (PixelMapNative.PointCount(mRefPoints) > 0)
      {
        PixelMapNative.ClearPoints(mRefPoints);
        mMapInvalid = true;
        OnChanged(SfNumReferencePoints);
      }
    }

    /// <summary>
    /// Verifies that the reference points are sorted by ascending input coordinate.
    /// </summary>
    /// <returns>True if the reference points are sorted.</returns>
    /// <exception cref="CogObjectDisposedException" />
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ValidateReferencePointsOrder(out int firstBadIndex)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("ValidateReferencePointsOrder");

      int i;
      
      // This compares each point with the next one. Sets with zero or one point pass the check and
      // return -1. Equal inputs count as ordered, and only a strict decrease fails.
      for (i = 0; i < (int)(PixelMapNative.PointCount(mRefPoints))-1; i++)
      {
        double inA = *(PixelMapNative.InputOf(PixelMapNative.PointAt(mRefPoints, (ulong)i)));
        double inB = *(PixelMapNative.InputOf(PixelMapNative.PointAt(mRefPoints, (ulong)(i+1))));
        if (inA > inB)
        {
          // The reported index is the later point of the first pair that is out of order; for
          // inputs 0.2, 0.5, 0.3 it returns 2.
          firstBadIndex = i+1;
          return false;
        }
      }
	   GC.KeepAlive(this);
      firstBadIndex = -1;
      return true;
    }


    /// <summary>
    /// Returns a lookup table based on only the first two reference points,
    /// and the setup Params.
    /// All reference points are also necessary for exact results.
    /// </summary>
    /// <exception cref="CogObjectDisposedException" />
    public unsafe int[] GetLookupTable()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetLookupTable");
      // SetupMap must run first, because it rebuilds whichever lookup table matches the current
      // output depth.
      SetupMap();
        int i;
        int[] lut;
        int maxin = mMaxInGrey;
        // The table has maxin + 1 entries, for example 257 for Grey input, and the loops below
        // read indexes 0 through maxin inclusive.
        lut = new int[maxin+1];
        // Only Grey output reads the byte table. Every other depth, including Bgr24, reads the
        // 16-bit table.
        if (this.mOutputDepth == CogPixelMapImageDepthConstants.Grey)
      {
        for (i = 0; i <= maxin;i++)
        {
          byte * pt = PixelMapNative.ByteLutAt(mLut8, (ulong)i);
          lut[i] = *pt;
        }
      }
      else
      {
        for (i = 0; i <= maxin;i++)
        {
          ushort * pt = PixelMapNative.WordLutAt(mLut16, (ulong)i);
          lut[i] = *pt;
        }
      }
	   GC.KeepAlive(this);
      return lut;
    }
    #endregion

    #region private methods

    
    
    /// <exception cref="CogObjectDisposedException" />=
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2004:RemoveCallsToGCKeepAlive")]
    protected override unsafe void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetObjectdata");

      base.GetObjectData(Info,Ctxt);
      System.String LPointsKey="_ReferencePoints";
      // The points are kept in native memory, so they are written under their own key. This key
      // must match the one used by the deserializing constructor.
      PixelMapNative.SerializePoints(LPointsKey,mRefPoints,Info,Ctxt);
            
	   System.GC.KeepAlive(this);
    }

    /// <summary>
    /// From IPropertyProvider.
    /// </summary>
    protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      ArrayList al = new ArrayList(base.GetProperties(attributes));

      Type myType = typeof (CogPixelMap);

      // The editor sees four descriptors for each reference point, so the number of listed
      // properties grows with the point count: 10 points give 40 entries in addition to the base
      // properties.
      Int32 np = this.NumReferencePoints;

      for (int i = 0; i < np; i++)
      {
        // The same one-element argument array, holding the index, is passed to both the getter and
        // the setter, so each descriptor is bound to a single point.
        object[] iargs = new object[1]; iargs[0] = i;

        al.Add(new CogMethodDescriptor("ReferencePointInput",myType.GetMethod("GetReferencePointInput"), iargs, myType.GetMethod("SetReferencePointInput"), iargs, myType));
        al.Add(new CogMethodDescriptor("ReferencePointInputAbsolute", myType.GetMethod("GetReferencePointInputAbsolute"), iargs, myType.GetMethod("SetReferencePointInputAbsolute"), iargs, myType));
        al.Add(new CogMethodDescriptor("ReferencePointOutput", myType.GetMethod("GetReferencePointOutput"), iargs, myType.GetMethod("SetReferencePointOutput"), iargs, myType));
        al.Add(new CogMethodDescriptor("ReferencePointOutputAbsolute", myType.GetMethod("GetReferencePointOutputAbsolute"), iargs, myType.GetMethod("SetReferencePointOutputAbsolute"), iargs, myType));
      }

      PropertyDescriptor[] pArr = al.ToArray(typeof (PropertyDescriptor)) as PropertyDescriptor[];
      return new PropertyDescriptorCollection(pArr);
    }

    /// <summary>
    /// computes the maximum value supported by the depth
    /// </summary>
    private int maxGrey(CogPixelMapImageDepthConstants depth)
    {
      // The returned value is the number of levels, which is one more than the largest level;
      // Grey10 returns 1024 for levels 0 to 1023. Rgb24 and any unlisted depth fall back to 65536.
      switch (depth)
      {
        // depth 1 support for grayscale tools using the Pixel Mapping Framework requires a lut size of 
        // 2^8, as opposed to just 2. 
        case CogPixelMapImageDepthConstants.Grey: return  256;
        // Bgr24 uses the 16-bit lookup table, so it has the same 65536-level limit as Rgb24.
        case CogPixelMapImageDepthConstants.Bgr24: return 65536;
        case CogPixelMapImageDepthConstants.Grey10: return  1024;
        case CogPixelMapImageDepthConstants.Grey12: return  4096;
        case CogPixelMapImageDepthConstants.Grey14: return  16384;
        case CogPixelMapImageDepthConstants.Grey16: return  65536;
        case CogPixelMapImageDepthConstants.Rgb24: return  65536;
        default: return 65536;
      } 
    }
    /// <summary>
    /// checks to see if the reference points are just 2 points.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool isLinear()
    {
      int num = NumReferencePoints;
      // A map counts as linear only when it has exactly four points and each pair (0,1) and (2,3)
      // has equal outputs. Any other point count returns false immediately.
      if (num != 4)
        return false;
      double a = GetReferencePointOutput(0);
      double b = GetReferencePointOutput(1);
      if (a != b)
        return false;
      a = GetReferencePointOutput(2);
      b = GetReferencePointOutput(3);
      if (a != b)
        return false;
      return true;
    }
    #endregion
  }
}
