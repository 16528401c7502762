using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Blob.Resources;
namespace Cognex.VisionPro.Blob
{
  /// <summary>
  /// Settings object for grey-level segmentation. Every setter range-checks its value, raises a
  /// change flag only when the stored value really differs, and throws ObjectDisposedException once
  /// the object is disposed.
  /// </summary>
  [
  Serializable
  ]
  public class CogBlobSegmentationParams : CogSerializableChangedEventBase, IDisposable, ICloneable
  {
    [NonSerialized()]
    private bool mIsDisposed;

    #region Private data members

    /// <summary>
    /// Default mode is HardDynamicThreshold. The setter accepts only enum values 0 through 7.
    /// </summary>
    private CogBlobSegmentationModeConstants mMode;
    /// <summary>
    /// TailLow and TailHigh are percentages, and their sum never exceeds 100 after any setter runs.
    /// </summary>
    private int mTailLow;
    private int mTailHigh;
    /// <summary>
    /// Soft relative thresholds are percentages, and Low never exceeds High.
    /// </summary>
    private int mSoftRelativeThresholdLow;
    private int mSoftRelativeThresholdHigh;
    private int mSoftness;
    /// <summary>
    /// Soft fixed thresholds always satisfy Low &lt; High strictly, so Low tops out at 65534 and
    /// High starts at 1.
    /// </summary>
    private int mSoftFixedThresholdLow;
    private int mSoftFixedThresholdHigh;
    private int mHardFixedThreshold;
    private int mHardRelativeThreshold;
    private CogBlobSegmentationPolarityConstants mPolarity;
    private ICogImage mSubtractionImage;
    private int mSubtractionImageOffsetX;
    private int mSubtractionImageOffsetY;
    private int mScalingValue;
    /// <summary>
    /// PreMap always holds exactly 256 entries, so it can be edited in place.
    /// </summary>
    private byte[] mPreMap;
    /// <summary>
    /// PostMap and Map hold either 256 or 65536 entries. A setter call with the other length
    /// replaces the array.
    /// </summary>
    private byte[] mPostMap;
    private byte[] mMap;
    /// <summary>
    /// PreMap16 is optional. Null means no 16-bit PreMap, and when present it holds 65536 entries.
    /// </summary>
    private ushort[] mPreMap16;

    #endregion

    #region Event Flag Constants
    // Each event flag constant has a unique single bit value.

    private const long Sf0 = (long)1;
    /// <summary>
    /// Each flag is a distinct bit so several flags can be OR-ed into one OnChanged call, as the
    /// paired threshold setters do.
    /// </summary>
    public const long SfMode = (long)1 << 0;
    public const long SfTailLow = (long)1 << 1;
    public const long SfTailHigh = (long)1 << 2;
    public const long SfSoftFixedThresholdLow = (long)1 << 3;
    public const long SfSoftFixedThresholdHigh = (long)1 << 4;
    public const long SfSoftness = (long)1 << 5;
    public const long SfSoftRelativeThresholdLow = (long)1 << 6;
    public const long SfSoftRelativeThresholdHigh = (long)1 << 7;
    public const long SfHardFixedThreshold = (long)1 << 8;
    public const long SfHardRelativeThreshold = (long)1 << 9;
    public const long SfPolarity = (long)1 << 10;
    public const long SfSubtractionImage = (long)1 << 11;
    public const long SfSubtractionImageOffsetX = (long)1 << 12;
    public const long SfSubtractionImageOffsetY = (long)1 << 13;
    public const long SfScalingValue = (long)1 << 14;
    public const long SfGetPreMap = (long)1 << 15;
    public const long SfGetPostMap = (long)1 << 16;
    public const long SfGetMap = (long)1 << 17;
    public const long SfGetPreMap16 = (long)1 << 18;
    /// <summary>
    /// Derived classes start their own flags from this bit so they cannot collide with the ones
    /// above.
    /// </summary>
    protected const long SfNextSf = (long)1 << 19;

    #endregion

    #region Serialization

    /// <summary>
    /// Initializes a new instance of the <see cref="CogBlobSegmentationParams"/> class from a serialized stream.
    /// </summary>
    /// <param name="Info">A instance of <see cref="SerializationInfo"/> class contains the information required to serialize the object.</param>
    /// <param name="Ctxt">A structure of <see cref="StreamingContext"/> that contains the source and destination of the serialized stream.</param>
    protected CogBlobSegmentationParams(SerializationInfo Info, StreamingContext Ctxt)
      : base( Info, Ctxt )
    {
      mIsDisposed = false;
      // A stream without a "Mode" entry leaves every field at its type default, including null
      // maps.
      if( SerializationHelpers.HasEntry( Info, "Mode" ))
      {
        mMode = (CogBlobSegmentationModeConstants)Info.GetInt32( "Mode" );
        mTailLow = Info.GetInt32( "TailLow" );
        mTailHigh = Info.GetInt32( "TailHigh" );
        mSoftRelativeThresholdLow = Info.GetInt32( "SoftRelativeThresholdLow" );
        mSoftRelativeThresholdHigh = Info.GetInt32( "SoftRelativeThresholdHigh" );
        mSoftness = Info.GetInt32( "Softness" );
        mSoftFixedThresholdLow = Info.GetInt32( "SoftFixedThresholdLow" );
        mSoftFixedThresholdHigh = Info.GetInt32( "SoftFixedThresholdHigh" );
        mHardFixedThreshold = Info.GetInt32( "HardFixedThreshold" );
        mHardRelativeThreshold = Info.GetInt32( "HardRelativeThreshold" );
        mPolarity = (CogBlobSegmentationPolarityConstants)Info.GetInt32( "Polarity" );
        mSubtractionImageOffsetX = Info.GetInt32( "SubtractionImageOffsetX" );
        mSubtractionImageOffsetY = Info.GetInt32( "SubtractionImageOffsetY" );
        mScalingValue = Info.GetInt32( "ScalingValue" );
        // The subtraction image is read back as whichever grey image type was stored.
        mSubtractionImage = (ICogImage)Info.GetValue( "SubtractionImage", typeof( ICogImage ) );
        mPreMap = (byte[])Info.GetValue( "PreMap", typeof( byte[] ) );
        mPostMap = (byte[])Info.GetValue( "PostMap", typeof( byte[] ) );
        mMap = (byte[])Info.GetValue( "Map", typeof( byte[] ) );
      }
    }
    #endregion

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CogBlobSegmentationParams">
    /// CogBlobSegmentationParams</see> class by copying an existing object.
    /// </summary>
    /// <param name="Other">The <see cref="CogBlobSegmentationParams">CogBlobSegmentationParams</see> object from which to copy.</param>
    public CogBlobSegmentationParams( CogBlobSegmentationParams Other )
    {
      // Start from null references so that if a check below throws, the partly built object holds
      // no shared arrays.
      mIsDisposed = false;
      mSubtractionImage = null;
      mPreMap = null;
      mPostMap = null;
      mMap = null;
      mPreMap16 = null;

      // Verify object to be copied
      if (Other == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\"" ) );
      // The copy requires all three byte maps to be present. Otherwise the Clone calls below would
      // fail.
      if (Other.mPreMap == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\"" ) );
      if (Other.mPostMap == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\"" ) );
      if (Other.mMap == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\"" ) );

      // Copy Other's state
      HasChanged = Other.HasChanged;
      mMode = Other.mMode;
      mTailLow = Other.mTailLow;
      mTailHigh = Other.mTailHigh;
      mSoftRelativeThresholdLow = Other.mSoftRelativeThresholdLow;
      mSoftRelativeThresholdHigh = Other.mSoftRelativeThresholdHigh;
      mSoftness = Other.mSoftness;
      mSoftFixedThresholdLow = Other.mSoftFixedThresholdLow;
      mSoftFixedThresholdHigh = Other.mSoftFixedThresholdHigh;
      mHardFixedThreshold = Other.mHardFixedThreshold;
      mHardRelativeThreshold = Other.mHardRelativeThreshold;
      mPolarity = Other.mPolarity;
      mSubtractionImageOffsetX = Other.mSubtractionImageOffsetX;
      mSubtractionImageOffsetY = Other.mSubtractionImageOffsetY;
      mScalingValue = Other.mScalingValue;
      ICogImage image;
      image = Other.mSubtractionImage;
      // The subtraction image is optional. When present, it is copied with its pixels, so the copy
      // never shares an image with Other.
      if( image != null )
      {
        mSubtractionImage = image.CopyBase( CogImageCopyModeConstants.CopyPixels );
      }
      // Clone the arrays so later in-place edits through the Set methods on either object cannot
      // affect the other.
      mPreMap = (byte[])Other.mPreMap.Clone();
      mPostMap = (byte[])Other.mPostMap.Clone();
      mMap = (byte[])Other.mMap.Clone();
      ushort[] map16;
      map16 = Other.mPreMap16;
      // PreMap16 stays null in the copy when Other has none.
      if( map16 != null )
      {
        mPreMap16 = (ushort[])map16.Clone();
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CogBlobSegmentationParams">
    /// CogBlobSegmentationParams</see> class.
    /// </summary>
    public CogBlobSegmentationParams()
    {
      mIsDisposed = false;
      // These defaults already satisfy the pair rules. For example, TailLow 0 + TailHigh 0 <= 100,
      // soft relative 40 <= 60, and soft fixed 100 < 128.
      mMode = CogBlobSegmentationModeConstants.HardDynamicThreshold;
      mTailLow = 0;
      mTailHigh = 0;
      mSoftRelativeThresholdLow = 40;
      mSoftRelativeThresholdHigh = 60;
      mSoftness = 254;
      mSoftFixedThresholdLow = 100;
      mSoftFixedThresholdHigh = 128;
      mHardFixedThreshold = 128;
      mHardRelativeThreshold = 50;
      mPolarity = CogBlobSegmentationPolarityConstants.DarkBlobs;
      mSubtractionImage = null;
      mSubtractionImageOffsetX = 0;
      mSubtractionImageOffsetY = 0;
      // 255 is the top of the 1 to 255 ScalingValue range.
      mScalingValue = 255;

      // Initialize PreMap to identity
      mPreMap = null;
      mPostMap = null;
      mMap = null;
      mPreMap16 = null;
      // With the identity PreMap, input value i maps to i, so the default applies no
      // preprocessing.
      mPreMap = new byte[256];
      int i;
      for( i = 0; i < 256; i++)
      {
        mPreMap[i] = (byte)i;
      }

      // Initialize PostMap to one bit reduction
      mPostMap = new byte[256];
      for( i = 0; i < 20; ++i )
      {
        mPostMap[i] = 0;
      }
      for( i = 20; i < 256; ++i )
      {
        mPostMap[i] = 255;
      }

      // Initialize Map to hard dynamic threshold
      mMap = new byte[256];
      for( i = 0; i < 64; ++i )
      {
        mMap[i] = 0;
      }
      for( i = 64; i < 192; ++i )
      {
        mMap[i] = 255;
      }
      for( i = 192; i < 256; ++i )
      {
        mMap[i] = 0;
      }
    }
    #endregion

    #region Private Methods

    private void DisposeManagedResources()
    {
      ReleaseResources();
    }

    /// <summary>
    /// This can run more than once, because the fields are cleared only on the first call and the
    /// flag is simply set again.
    /// </summary>
    private void ReleaseResources()
    {
      if (!mIsDisposed)
      {
        mSubtractionImage = null;
        mPreMap = null;
        mPostMap = null;
        mMap = null;
        mPreMap16 = null;
      }

      // because it's possible for an exception to be thrown before we
      // can set mIsDisposed, there is the potential that the dispose
      // method does not get called 
      mIsDisposed = true;
    }

    #endregion Private Methods
    #region Base Object Overrides

    /// <summary>
    /// Returns a deep copy of this <see cref="CogBlobSegmentationParams">CogBlobSegmentationParams</see>.
    /// </summary>
    /// <returns>A deep copy of this <see cref="CogBlobSegmentationParams">CogBlobSegmentationParams</see>.</returns>
    public virtual object Clone()
    {
      // A disposed object has null maps, and the copy constructor would reject it.
      if (mIsDisposed)
        throw new ObjectDisposedException("Clone");

      return new CogBlobSegmentationParams( this );
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the segmentation mode.
    /// </summary>
    /// <value>New value for <see cref="CogBlobSegmentationModeConstants">
    /// segmentation mode</see>.</value>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public CogBlobSegmentationModeConstants Mode
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Mode");

        return mMode;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Mode");

        // The value is cast to int because an enum variable can hold any integer. Only 0 to 7 are
        // accepted.
        if( (int)value >= 0 &&
          (int)value <= 7 )
        {
          // Assigning the current value is a no-op and raises no event.
          if( value != mMode )
          {
            mMode = value;
            OnChanged(SfMode);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgEnum_1), "\"Mode\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the percent of area to exclude from the low tail of histogram.
    /// </summary>
    /// <value>0 - 100. New percentage of area to exclude from low end of histogram.</value>
    /// <remarks>Only available in dynamic segmentation modes.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int TailLow
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("TailLow");

        return mTailLow;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("TailLow");

        if( value >= 0 && value <= 100 )
        {
          if( value != mTailLow )
          {
            mTailLow = value;
            long flag = SfTailLow;
            // Keep TailLow + TailHigh <= 100 by shrinking TailHigh. For example, with TailHigh 30,
            // setting TailLow to 80 makes TailHigh 20, and both flags are raised together.
            if( mTailHigh + value > 100 )
            {
              mTailHigh = 100 - value;
              flag |= SfTailHigh;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailLow\"", "\"0\"", "\"100\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the percent of area to exclude from the high tail of histogram.
    /// </summary>
    /// <value>0 - 100. New percentage of area to exclude from high end of histogram.</value>
    /// <remarks>Only available in dynamic segmentation modes.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int TailHigh
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("TailHigh");

        return mTailHigh;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("TailHigh");

        if( value >= 0 && value <= 100 )
        {
          if( value != mTailHigh )
          {
            mTailHigh = value;
            long flag = SfTailHigh;
            // Mirror of the TailLow rule. For example, with TailLow 70, setting TailHigh to 50
            // makes TailLow 50.
            if( mTailLow + value > 100 )
            {
              mTailLow = 100 - value;
              flag |= SfTailLow;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailHigh\"", "\"0\"", "\"100\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the percentage of area, between the low and high limits that is segmented.
    /// </summary>
    /// <value>0 - 100. New lower threshold percent.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SoftRelativeThreshold">soft relative</see> segmentation mode.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SoftRelativeThresholdLow
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftRelativeThresholdLow");

        return mSoftRelativeThresholdLow;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftRelativeThresholdLow");

        if( value >= 0 && value <= 100 )
        {
          if( value != mSoftRelativeThresholdLow )
          {
            mSoftRelativeThresholdLow = value;
            long flag = SfSoftRelativeThresholdLow;
            // Keep Low <= High by raising High to the new Low. For example, with High 60, setting
            // Low to 70 makes High 70. Equal values are allowed.
            if( value > mSoftRelativeThresholdHigh )
            {
              mSoftRelativeThresholdHigh = value;
              flag |= SfSoftRelativeThresholdHigh;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftRelativeThresholdLow\"", "\"0\"", "\"100\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the percentage of area, between the low and high limits that is segmented.
    /// </summary>
    /// <value>0 - 100. New upper threshold percent.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SoftRelativeThreshold">soft relative</see> segmentation mode.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SoftRelativeThresholdHigh
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftRelativeThresholdHigh");

        return mSoftRelativeThresholdHigh;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftRelativeThresholdHigh");

        if( value >= 0 && value <= 100 )
        {
          if( value != mSoftRelativeThresholdHigh )
          {
            mSoftRelativeThresholdHigh = value;
            long flag = SfSoftRelativeThresholdHigh;
            // Keep Low <= High by lowering Low. For example, with Low 40, setting High to 30 makes
            // Low 30.
            if( mSoftRelativeThresholdLow > value )
            {
              mSoftRelativeThresholdLow = value;
              flag |= SfSoftRelativeThresholdLow;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftRelativeThresholdHigh\"", "\"0\"", "\"100\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the amount of fuzziness in the segmentation methods.
    /// </summary>
    /// <value>0 - 254. New softness value to use in segmentation.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SoftFixedThreshold">soft fixed</see> and <see cref="CogBlobSegmentationModeConstants.SoftRelativeThreshold">soft relative</see> segmentation modes.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int Softness
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Softness");

        return mSoftness;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Softness");

        // The upper limit is 254, not 255.
        if( value >= 0 && value <= 254 )
        {
          if( value != mSoftness )
          {
            mSoftness = value;
            OnChanged(SfSoftness);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"Softness\"", "\"0\"", "\"254\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum pixel value to be segmented.
    /// </summary>
    /// <value>0 - 65534. New lower threshold value.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SoftFixedThreshold">soft fixed</see> segmentation mode.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SoftFixedThresholdLow
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftFixedThresholdLow");

        return mSoftFixedThresholdLow;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftFixedThresholdLow");

        if( value >= 0 && value <= 65534 )
        {
          if( value != mSoftFixedThresholdLow )
          {
            mSoftFixedThresholdLow = value;
            long flag = SfSoftFixedThresholdLow;
            // Low must stay strictly below High, so High becomes Low + 1. For example, with High
            // 128, setting Low to 200 makes High 201. The cap of 65534 on Low keeps High within
            // 65535.
            if( value >= mSoftFixedThresholdHigh )
            {
              mSoftFixedThresholdHigh = value+1;
              flag |= SfSoftFixedThresholdHigh;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdLow\"", "\"0\"", "\"65534\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum pixel value fully segmented.
    /// </summary>
    /// <value>1 - 65535. New upper threshold value.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SoftFixedThreshold">soft fixed</see> segmentation modes.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SoftFixedThresholdHigh
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftFixedThresholdHigh");

        return mSoftFixedThresholdHigh;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SoftFixedThresholdHigh");

        if( value >= 1 && value <= 65535 )
        {
          if( value != mSoftFixedThresholdHigh )
          {
            mSoftFixedThresholdHigh = value;
            long flag = SfSoftFixedThresholdHigh;
            // Low must stay strictly below High, so Low becomes High - 1. For example, with Low
            // 100, setting High to 50 makes Low 49. The floor of 1 on High keeps Low at 0 or
            // above.
            if( mSoftFixedThresholdLow >= value )
            {
              mSoftFixedThresholdLow = value-1;
              flag |= SfSoftFixedThresholdLow;
            }
            OnChanged(flag);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdHigh\"", "\"1\"", "\"65535\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the fixed threhold to segment objects.
    /// </summary>
    /// <value>0 - 65535. New fixed threshold to segment the image with.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.HardFixedThreshold">fixed threshold</see> segmentation mode.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int HardFixedThreshold
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("HardFixedThreshold");

        return mHardFixedThreshold;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("HardFixedThreshold");

        if( value >= 0 && value <= 65535 )
        {
          if( value != mHardFixedThreshold )
          {
            mHardFixedThreshold = value;
            OnChanged(SfHardFixedThreshold);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"HardFixedThreshold\"", "\"0\"", "\"65535\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the percent of segmenting the image to segment objects.
    /// </summary>
    /// <value>0 - 100. New relative threshold to segment the image with.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.HardRelativeThreshold">relative threshold</see> and <see cref="CogBlobSegmentationModeConstants.HardDynamicThreshold">hard dynamic</see> segmentation mode.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int HardRelativeThreshold
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("HardRelativeThreshold");

        return mHardRelativeThreshold;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("HardRelativeThreshold");

        if( value >= 0 && value <= 100 )
        {
          if( value != mHardRelativeThreshold )
          {
            mHardRelativeThreshold = value;
            OnChanged(SfHardRelativeThreshold);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"HardRelativeThreshold\"", "\"0\"", "\"100\"" ) );
        }
      }
    }

    /// <summary>
    /// Find dark objects on a light background, light objects on a dark background.
    /// </summary>
    /// <value>New value for <see cref="CogBlobSegmentationPolarityConstants">polarity</see>.</value>
    /// <remarks>Not available in the <see cref="CogBlobSegmentationModeConstants.None">none</see> or <see cref="CogBlobSegmentationModeConstants.Map">map</see> segmentation modes.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public CogBlobSegmentationPolarityConstants Polarity
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Polarity");

        return mPolarity;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Polarity");

        // Only the two polarity values 0 and 1 are accepted.
        if( (int)value >= 0 &&
          (int)value <= 1 )
        {
          if( value != mPolarity )
          {
            mPolarity = value;
            OnChanged(SfPolarity);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgBinary_3), "\"Polarity\"", "\"DarkBlobs\"", "\"LightBlobs\"" ) );
        }
      }
    }

    /// <summary>
    /// Gets or sets the image to use to segment the input image.
    /// </summary>
    /// <value>New <see cref="CogImage8Grey">CogImage8Grey</see> to use for segmentation.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SubtractionImage">subtraction image</see> segmentation modes.
    /// As of VisionPro4.1, only CogImage8Grey has been supported in Cognex.VisionPro.Blob.
    /// As of VisionPro5.2 preview, also CogImage16Grey has been supported in Cognex.VisionPro.Blob.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public ICogImage SubtractionImage
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImage");

        return mSubtractionImage;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImage");

        // Null is allowed and clears the image.
        if (value != null)
        {
          Type t = value.GetType();
          // The type check uses exact type equality, so subclasses of either grey image type are
          // rejected.
          if (t != typeof(CogImage8Grey) && t != typeof(CogImage16Grey))
          {
            throw new ArgumentException( "SubtractionImage" );
          }
        }
				// Only a different instance counts as a change. Changing the pixels of the image
				// already held raises no event.
				if( ! Object.ReferenceEquals( value, mSubtractionImage ) )
        {
          mSubtractionImage = value;
          OnChanged(SfSubtractionImage);
        }
      }
    }

    /// <summary>
    /// Gets or sets the x offset used to segment using the subtraction method.
    /// </summary>
    /// <value>New X offset value.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SubtractionImage">subtraction image</see> segmentation mode.
    /// As of VisionPro4.1, only CogImage8Grey has been supported in Cognex.VisionPro.Blob.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SubtractionImageOffsetX
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImageOffsetX");

        return mSubtractionImageOffsetX;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImageOffsetX");

        // The offsets have no range check. Negative values are accepted.
        if( value != mSubtractionImageOffsetX )
        {
          mSubtractionImageOffsetX = value;
          OnChanged(SfSubtractionImageOffsetX);
        }
      }
    }

    /// <summary>
    /// Gets or sets the y offset used to segment using the subtraction method.
    /// </summary>
    /// <value>New Y offset value.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.SubtractionImage">subtraction image</see> segmentation mode.
    /// As of VisionPro4.1, only CogImage8Grey has been supported in Cognex.VisionPro.Blob.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int SubtractionImageOffsetY
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImageOffsetY");

        return mSubtractionImageOffsetY;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("SubtractionImageOffsetY");

        if( value != mSubtractionImageOffsetY )
        {
          mSubtractionImageOffsetY = value;
          OnChanged(SfSubtractionImageOffsetY);
        }
      }
    }

    /// <summary>
    /// Gets or sets the output scaling factor of the segmentation.
    /// </summary>
    /// <value>1 - 255. New scaling value.</value>
    /// <remarks>Only available in the <see cref="CogBlobSegmentationModeConstants.Map">map</see> and <see cref="CogBlobSegmentationModeConstants.SubtractionImage">subtraction image</see> segmentation modes.
    /// As of VisionPro4.1, only CogImage8Grey has been supported in Cognex.VisionPro.Blob.</remarks>
    [
    CogFilterThreshold(CogFilterThresholdConstants.AlwaysRun)
    ]
    public int ScalingValue
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ScalingValue");

        return mScalingValue;
      }    
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ScalingValue");

        // 0 is rejected, so the range is 1 to 255.
        if( value >= 1 && value <= 255 )
        {
          if( value != mScalingValue )
          {
            mScalingValue = value;
            OnChanged(SfScalingValue);
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"ScalingValue\"", "\"1\"", "\"255\"" ) );
        }
      }
    }
    #endregion Public Properties
    #region Public Methods
    /// -----------------------------------------------------------------
    ///
    /// Method: GetPreMap
    ///
    /// Summary: Returns a copy of the PreMap currently being used. The array
    /// contains 256 entries [0,255] of ungain (where 0 is minimum and 255 is
    /// maximum gain).
    ///
    /// Returns: A copy of the PreMap currently in use.
    ///

    public byte[] GetPreMap()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetPreMap");

      // Callers get a copy, so edits to it do not reach this object. Use SetPreMap to change the
      // map.
      return (byte[])mPreMap.Clone();
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: GetPreMap16
    ///
    /// Summary: Returns a copy of the 16 bit PreMap currently being used. The array
    /// contains 65536 entries [0,65535] of ungain (where 0 is minimum and 65535 is
    /// maximum gain).
    ///
    /// Returns: A copy of the PreMap16 currently in use, or null if none is set.
    ///

    public ushort[] GetPreMap16()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetPreMap16");

      ushort[] map = mPreMap16;
      // Null is returned when no 16-bit PreMap is set.
      if( map == null )
      {
        return null;
      }
      return (ushort[])map.Clone();
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: SetPreMap
    ///
    /// Summary: Sets the PreMap used during segmentation. The first input
    /// image of the grey image is used to segment. This allows the input image
    /// to be preprocessed (to be contrast stretched, for example). The array
    /// contains 256 entries [0,255].
    ///
    /// Parameters:
    ///
    ///   value = the [0,255] based map to use in segmentation.
    ///
    /// Returns: void
    ///

    public void SetPreMap(byte[] value)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetPreMap");

      if (value == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"value\"" ) );
      // The length is checked before the loop so it can index all 256 entries of both arrays.
      if (value.Length != 256)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"PreMap\"", "\"0\"", "\"255\"" ) );

      int i;
      byte v;
      // Entries are written into the existing array element by element, so the event fires only if
      // at least one entry differs.
      byte[] t = mPreMap;
      bool hasChanged = false;
      for( i = 0; i < 256; i++ )
      {
        v = (byte)(value[i] & 0xff);
        if(t[i] != v)
        {
          t[i] = v;
          hasChanged = true;
        }
      }
      if(hasChanged)
      {
        OnChanged(SfGetPreMap);
      }
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: SetPreMap16
    ///
    /// Summary: Sets the 16 bit PreMap used during segmentation. The first input
    /// image of the grey image is used to segment. This allows the input image
    /// to be preprocessed (to be contrast stretched, for example). The array
    /// contains 65536 entries [0,65535]. A null value removes the 16 bit PreMap.
    ///
    /// Parameters:
    ///
    ///   value = the [0,65535] based map to use in segmentation.
    ///
    /// Returns: void
    ///

    public void SetPreMap16( ushort[] value )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetPreMap16");

      // Null is accepted here and removes the 16-bit map. Any non-null array must have exactly
      // 65536 entries.
      if (value != null && value.Length != 65536)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"PreMap16\"", "\"0\"", "\"65535\"" ) );

      // Element-wise comparison needs both arrays. Adding or removing the map goes through
      // ReplacePreMap16 instead.
      if( mPreMap16 == null || value == null )
      {
        // we can't compare the arrays element by element when either is null,
        // so replace the whole map instead.
        ReplacePreMap16( value );
        return;
      }

      int i;
      ushort v;
      ushort[] t = mPreMap16;
      bool hasChanged = false;
      for( i = 0; i < 65536; i++ )
      {
        v = value[i];
        if(t[i] != v)
        {
          t[i] = v;
          hasChanged = true;
        }
      }
      if( hasChanged )
      {
        OnChanged(SfGetPreMap16);
      }
    }

    private void ReplacePreMap16(ushort[] value)
    {
      bool valueIsNull = (value == null);
      bool preMapIsNull = ( mPreMap16 == null );
      // Clearing an already null map raises no event.
      if( valueIsNull == true )
      {
        if( preMapIsNull == false )
        {
          mPreMap16 = null;
          OnChanged(SfGetPreMap16);
        }
      }
      else
      {
        if( preMapIsNull == true )
        {
          // Copy into a fresh array so the caller's array is not stored and later caller edits
          // have no effect.
          mPreMap16 = new ushort[65536];
          for( int i = 0; i < 65536; ++i )
          {
            mPreMap16[i] = value[i];
          }
          OnChanged(SfGetPreMap16);
        }
      }
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: GetPostMap
    ///
    /// Summary: Returns a copy of the PostMap used after segmentation. The
    /// internal array contains 256 or 65536 entries where the array entry's
    /// value is used to determine the output value [0,255 or 65535] based
    /// upon the input [0,255 or 65535]. This allows the output of the
    /// segmentation problem to be post-processed.
    ///
    /// Returns: A copy of the PostMap currently in use.
    ///

    public byte[] GetPostMap()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetPostMap");

      return (byte[])mPostMap.Clone();
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: SetPostMap
    ///
    /// Summary: Sets the PostMap used after segmentation. The array
    /// contains 256 or 65536 entries.
    ///
    /// Parameters:
    ///
    ///   value = the [0,255] or [0,65535] based map to use in segmentation.
    ///
    /// Returns: void
    ///

    public void SetPostMap(byte[] value)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetPostMap");

      if (value == null)
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"value\"" ) );
      int arrayLength = value.Length;

      // Only 256 or 65536 entries are valid. Any other length throws before anything is changed.
      switch (arrayLength)
      {
        case 256:
        case 65536:
          int i;
          byte v;
          byte[] t = mPostMap;
          bool hasChanged = false;
          // With the same length, values are compared in place so that identical content raises no
          // event.
          if (t.Length == arrayLength)
          {
            for (i=0; i < arrayLength; i++)
            {
              v = (byte)(value[i] & 0xff);
              if(t[i] != v)
              {
                t[i] = v;
                hasChanged = true;
              }
            }
          }
          else
          {
            // A length switch, 256 to 65536 or back, replaces the array with a copy and always
            // counts as a change.
            mPostMap = (byte[])value.Clone();
            hasChanged = true;
          }
          if(hasChanged)
          {
            OnChanged(SfGetPostMap);
          }
          break;
        default:
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"PostMap\"", "\"0\"", "\"255 or 65535\"" ) );
      }
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: GetMap
    ///
    /// Summary: Returns a copy of the segmentation map. The array type
    /// contains 256 or 65536 entries where each entry is the 0 to 255
    /// or 65535 representation of black to white. This presents the map
    /// to the algorithm as a gray scale image of values 0 to 255 or 65535,
    /// that the algorithm will soft segment.
    ///
    /// Returns: A copy of the segmentation map currently in use.
    ///

    public byte[] GetMap()
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("GetMap");

      return (byte[])mMap.Clone();
    }

    /// -----------------------------------------------------------------
    ///
    /// Method: SetMap
    ///
    /// Summary: Sets the segmentation map. 256 or 65536 entries of [0,255]
    /// or [0,65535] are used to represent a stretched down to 256 or 65536
    /// entry gray scale image. Each entries' value represents the degree
    /// that the input image pixel with the same gray scale value will be
    /// segmented.
    ///
    /// Parameters:
    ///
    ///   value = A [0,255] or [0,65535] entry map representing 256 or 65536
    ///     gray scale steps.
    ///
    /// Returns: void
    ///

    public void SetMap(byte[] value)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetMap");

      if (value == null)
        throw new ArgumentException(string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"value\"" ) );
      int arrayLength = value.Length;
      int i;

      switch (arrayLength)
      {
        case 256:
        case 65536:
          byte v;
          byte[] t = mMap;
          bool hasChanged = false;
          // This uses the same same-length compare and length-switch replacement as SetPostMap.
          if (t.Length == arrayLength)
          {
            for (i=0; i < arrayLength; i++)
            {
              v = (byte)(value[i] & 0xff);
              if(t[i] != v)
              {
                t[i] = v;
                hasChanged = true;
              }
            }
          }
          else
          {
            mMap = (byte[])value.Clone();
            hasChanged = true;
          }
          if(hasChanged)
          {
            OnChanged(SfGetMap);
          }
          break;
        default:
          throw new ArgumentException(string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"Map\"", "\"0\"", "\"255 or 65535\""));
      }
    } 

    /// <summary>
    /// The scaling value is set before the mode, so an out-of-range value throws before Mode
    /// changes. Events are held and raised once at the end.
    /// </summary>
    public void SetSegmentationNone(int scalingValue)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationNone");

      // Suspending events merges the several property changes into a single notification. The
      // finally block resumes it even if a setter throws.
      SuspendChangedEvent();
      try
      {
        ScalingValue = scalingValue;
        Mode = CogBlobSegmentationModeConstants.None;
      }
      finally
      {
        ResumeAndRaiseChangedEvent();
      }
    }

    public void SetSegmentationMap( byte[] map, int scalingValue )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationMap");

      // ScalingValue is checked up front. SetMap checks the map itself inside the batch, and a bad
      // map throws before the scaling value or mode changes.
      if( scalingValue >= 1 && scalingValue <= 255 )
      {
        SuspendChangedEvent();
        try
        {
          SetMap( map );
          ScalingValue = scalingValue;
          Mode = CogBlobSegmentationModeConstants.Map;
        }
        finally
        {
          ResumeAndRaiseChangedEvent();
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"ScalingValue\"", "\"1\"", "\"255\"" ) );
      }
    }

    public void SetSegmentationHardFixedThreshold( int hardFixedThreshold,
      CogBlobSegmentationPolarityConstants polarity )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationHardFixedThreshold");

      // Validate before suspending, so an invalid threshold leaves every setting untouched.
      if( hardFixedThreshold >= 0 && hardFixedThreshold <= 65535 )
      {
        SuspendChangedEvent();
        try
        {
          // Polarity validates itself and can throw inside the batch after nothing else has
          // changed.
          Polarity = polarity;
          HardFixedThreshold = hardFixedThreshold;
          Mode = CogBlobSegmentationModeConstants.HardFixedThreshold;
        }
        finally
        {
          ResumeAndRaiseChangedEvent();
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"HardFixedThreshold\"", "\"0\"", "\"65535\"" ) );
      }
    }

    public void SetSegmentationHardRelativeThreshold( int tailLow, int tailHigh,
      int hardRelativeThreshold, CogBlobSegmentationPolarityConstants polarity )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationHardRelativeThreshold");

      if( hardRelativeThreshold >= 0 && hardRelativeThreshold <= 100 )
      {
        if( tailHigh >= 0 && tailHigh <= 100 )
        {
          if( tailLow >= 0 && tailLow <= 100 )
          {
            // Checking the sum first means the TailLow and TailHigh setters below never need to
            // clamp each other. For example, 60 and 50 are rejected here, not silently turned into
            // 60 and 40.
            if( tailLow + tailHigh > 100 )
            {
              throw new ArgumentException( CogLocalizer.GetString( typeof( CogBlobResourceKeys ), CogBlobResourceKeys.RkBlobInvalidTailSum ) );
            }
            SuspendChangedEvent();
            try
            {
              Polarity = polarity;
              HardRelativeThreshold = hardRelativeThreshold;
              // TailLow is set before TailHigh. With the sum already checked, the final pair is
              // exactly the pair passed in, whatever the old values were.
              TailLow = tailLow;
              TailHigh = tailHigh;
              Mode = CogBlobSegmentationModeConstants.HardRelativeThreshold;
            }
            finally
            {
              ResumeAndRaiseChangedEvent();
            }
          }
          else
          {
            throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailLow\"", "\"0\"", "\"100\"" ) );
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailHigh\"", "\"0\"", "\"100\"" ) );
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"HardRelativeThreshold\"", "\"0\"", "\"100\"" ) );
      }
    }

    /// <summary>
    /// This uses the same tail rules as the relative variant, but HardRelativeThreshold is left as
    /// it was.
    /// </summary>
    public void SetSegmentationHardDynamicThreshold( int tailLow, int tailHigh,
      CogBlobSegmentationPolarityConstants polarity )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationHardDynamicThreshold");

      if( tailHigh >= 0 && tailHigh <= 100 )
      {
        if( tailLow >= 0 && tailLow <= 100 )
        {
          if( tailLow + tailHigh > 100 )
          {
            throw new ArgumentException( CogLocalizer.GetString( typeof( CogBlobResourceKeys ), CogBlobResourceKeys.RkBlobInvalidTailSum ) );
          }
          SuspendChangedEvent();
          try
          {
            Polarity = polarity;
            TailLow = tailLow;
            TailHigh = tailHigh;
            Mode = CogBlobSegmentationModeConstants.HardDynamicThreshold;
          }
          finally
          {
            ResumeAndRaiseChangedEvent();
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailLow\"", "\"0\"", "\"100\"" ) );
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailHigh\"", "\"0\"", "\"100\"" ));
      }
    }

    public void SetSegmentationSoftFixedThreshold( int softFixedThresholdLow, int softFixedThresholdHigh, int softness,
      CogBlobSegmentationPolarityConstants polarity )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationSoftFixedThreshold");

      if( softFixedThresholdLow >= 0 && softFixedThresholdLow <= 65534 )
      {
        if( softFixedThresholdHigh >= 1 && softFixedThresholdHigh <= 65535 )
        {
          // Equal values are rejected here because the individual setters would otherwise push
          // High to Low + 1.
          if( softFixedThresholdLow >= softFixedThresholdHigh )
          {
            throw new ArgumentException( CogLocalizer.GetString( typeof( CogBlobResourceKeys ), CogBlobResourceKeys.RkBlobInvalidSoftFixedThresholds ) );
          }
          if( softness >= 0 && softness <= 254 )
          {
            SuspendChangedEvent();
            try
            {
              Polarity = polarity;
              // Low is set first and may briefly bump the old High to Low + 1. Setting High next
              // then stores the requested value, because it is already known to exceed Low.
              SoftFixedThresholdLow = softFixedThresholdLow;
              SoftFixedThresholdHigh = softFixedThresholdHigh;
              Softness = softness;
              Mode = CogBlobSegmentationModeConstants.SoftFixedThreshold;
            }
            finally
            {
              ResumeAndRaiseChangedEvent();
            }
          }
          else
          {
            throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"Softness\"", "\"0\"", "\"254\"" ) );
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdHigh\"", "\"1\"", "\"65535\"" ) );
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdLow\"", "\"0\"", "\"65534\"" ) );
      }
    }

    public void SetSegmentationSoftRelativeThreshold( int tailLow, int tailHigh, int softRelativeThresholdLow,
      int softRelativeThresholdHigh, int softness,
      CogBlobSegmentationPolarityConstants polarity )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationSoftRelativeThreshold");

      if( tailHigh >= 0 && tailHigh <= 100 )
      {
        if( tailLow >= 0 && tailLow <= 100 )
        {
          if( tailLow + tailHigh > 100 )
          {
            throw new ArgumentException( CogLocalizer.GetString( typeof( CogBlobResourceKeys ), CogBlobResourceKeys.RkBlobInvalidTailSum ) );
          }
          if( softRelativeThresholdLow >= 0 && softRelativeThresholdLow <= 100 )
          {
            if( softRelativeThresholdHigh >= 0 && softRelativeThresholdHigh <= 100 )
            {
              // Equal percentages are allowed here, matching the Low <= High rule of the
              // individual setters.
              if( softRelativeThresholdLow > softRelativeThresholdHigh )
              {
                throw new ArgumentException( CogLocalizer.GetString( typeof( CogBlobResourceKeys ), CogBlobResourceKeys.RkBlobInvalidSoftRelativeThresholds ) );
              }
              if( softness >= 0 && softness <= 254 )
              {
                SuspendChangedEvent();
                try
                {
                  Polarity = polarity;
                  TailLow = tailLow;
                  TailHigh = tailHigh;
                  // Low may briefly raise the old High. The next line restores the requested High,
                  // which is known to be >= Low.
                  SoftRelativeThresholdLow = softRelativeThresholdLow;
                  SoftRelativeThresholdHigh = softRelativeThresholdHigh;
                  Softness = softness;
                  Mode = CogBlobSegmentationModeConstants.SoftRelativeThreshold;
                }
                finally
                {
                  ResumeAndRaiseChangedEvent();
                }
              }
              else
              {
                throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"Softness\"", "\"0\"", "\"254\"" ) );
              }
            }
            else
            {
              throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftRelativeThresholdHigh\"", "\"0\"", "\"100\"" ) );
            }
          }
          else
          {
            throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftRelativeThresholdLow\"", "\"0\"", "\"100\"" ) );
          }
        }
        else
        {
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailLow\"", "\"0\"", "\"100\"" ) );
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"TailHigh\"", "\"0\"", "\"100\"" ) );
      }
    }

    /// <summary>
    /// This is the 16-bit subtraction setup. PostMap must have 65536 entries, the image must have
    /// allocated pixels, and preMap16 may be null to remove the 16-bit PreMap.
    /// </summary>
    public void SetSegmentationSubtractionImage( ushort[] preMap16, CogImage16Grey subtractionImage,
      byte[] postMap, int scalingValue,
      int subtractionImageOffsetX, int subtractionImageOffsetY )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationSubtractionImage");

      if( scalingValue >= 1 && scalingValue <= 255 )
      {
        // All arguments are checked before suspending events, so a bad postMap or image changes
        // nothing.
        if (postMap == null)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"value\"" ) );
        if (postMap.Length != 65536)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"PostMap\"", "\"0\"", "\"65535\"" ) );
        if (subtractionImage == null)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"SubtractionImage\"" ) );
        if (!subtractionImage.Allocated)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgImgNoPixels_1), "\"SubtractionImage\"" ) );

        SuspendChangedEvent();
        try
        {
          // PreMap16 is set through SetPreMap16, so a null preMap16 clears it and a same-content
          // array raises no event.
          SetPreMap16( preMap16 );
          SetPostMap( postMap );
          SubtractionImage = subtractionImage;
          ScalingValue = scalingValue;
          SubtractionImageOffsetX = subtractionImageOffsetX;
          SubtractionImageOffsetY = subtractionImageOffsetY;
          Mode = CogBlobSegmentationModeConstants.SubtractionImage;
        }
        finally
        {
          ResumeAndRaiseChangedEvent();
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"ScalingValue\"", "\"1\"", "\"255\"" ) );
      }
    }

    /// <summary>
    /// This is the 8-bit subtraction setup. PostMap must have 256 entries and preMap must be a
    /// non-null 256-entry array, which SetPreMap checks.
    /// </summary>
    public void SetSegmentationSubtractionImage( byte[] preMap, CogImage8Grey subtractionImage,
      byte[] postMap, int scalingValue,
      int subtractionImageOffsetX,
      int subtractionImageOffsetY )
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("SetSegmentationSubtractionImage");

      if( scalingValue >= 1 && scalingValue <= 255 )
      {
        if (postMap == null)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"value\"" ) );
        if (postMap.Length != 256)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), "\"PostMap\"", "\"0\"", "\"255\"" ) );
        if (subtractionImage == null)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgNull_1), "\"SubtractionImage\"" ) );
        if (!subtractionImage.Allocated)
          throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgImgNoPixels_1), "\"SubtractionImage\"" ) );

        SuspendChangedEvent();
        try
        {
          // A null or wrongly sized preMap throws here, inside the batch but before any other
          // setting changes.
          SetPreMap( preMap );
          SetPostMap( postMap );
          SubtractionImage = subtractionImage;
          ScalingValue = scalingValue;
          SubtractionImageOffsetX = subtractionImageOffsetX;
          SubtractionImageOffsetY = subtractionImageOffsetY;
          Mode = CogBlobSegmentationModeConstants.SubtractionImage;
        }
        finally
        {
          ResumeAndRaiseChangedEvent();
        }
      }
      else
      {
        throw new ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3), "\"ScalingValue\"", "\"1\"", "\"255\"" ) );
      }
    }

    #endregion Public Methods

    [
    HandleProcessCorruptedStateExceptions()
    ]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      // Both paths release the same fields. The distinction only decides whether managed
      // references may be touched.
      if (A_0)
      {
        // dispose of managed resources that may include reference to
        // objects which we own for our use.
        DisposeManagedResources();
      }
      else
      {
        ReleaseResources();
      }
    }

    /// <summary>
    /// Releases object resources.
    /// </summary>
    public void Dispose()
    {
          // SuppressFinalize follows Dispose(true) because the release has already run.
          Dispose(true);

          System.GC.SuppressFinalize(this);
    }
  }
}
