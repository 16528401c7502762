/*
 * Holds the settings for one color extraction run: automatic training, how the region and an
 * optional mask are applied, a softness threshold, and which overall and per-group outputs to
 * produce. Each setter first throws ObjectDisposedException if the object is disposed, then
 * validates the value where a rule applies. Only when the new value differs does it store it and
 * call OnChanged with that property's own bit from the Sf constants, so listeners learn exactly
 * which setting changed. The copy constructor copies every field directly without raising change
 * events and shares the mask image with its source. Disposal drops the mask reference and makes
 * every accessor throw.
 */
namespace Cognex.VisionPro.ColorExtractor
{
    using System;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Display;
    using Cognex.VisionPro.Implementation.Resources;

    [Serializable()]
    public class CogColorExtractorRunParams : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// This is the base bit that the flag constants shift, and each setting gets one distinct
        /// bit, so flags can be ORed together, for example SfAutoTrain | SfRegionMode = 1 | 2 = 3.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfAutoTrain = Sf0;
        public const long SfRegionMode = Sf0 << 1;
        public const long SfInputImageMask = Sf0 << 2;
        /// <summary>
        /// The X and Y offsets get separate bits, 8 and 16, so a change in one does not report the
        /// other.
        /// </summary>
        public const long SfInputImageMaskOffsetX = Sf0 << 3;
        public const long SfInputImageMaskOffsetY = Sf0 << 4;
        public const long SfSoftnessThreshold = Sf0 << 5;
        /// <summary>
        /// The output switches take bits 64 through 2048: 64, 128 and 256 for the overall outputs,
        /// and 512, 1024 and 2048 for the per-group outputs.
        /// </summary>
        public const long SfOverallPixelCountEnabled = Sf0 << 6;
        public const long SfOverallGreyscaleImageEnabled = Sf0 << 7;
        public const long SfOverallColorImageEnabled = Sf0 << 8;
        public const long SfGroupPixelCountsEnabled = Sf0 << 9;
        public const long SfGroupGreyscaleImagesEnabled = Sf0 << 10;
        public const long SfGroupColorImagesEnabled = Sf0 << 11;
        /// <summary>
        /// This is the first unused bit, 1 &lt;&lt; 12 = 4096, so a derived class can number its
        /// own flags from here without clashing with the twelve above.
        /// </summary>
        protected const long SfNextSf = Sf0 << 12;

        #region Private Data Members

        /// <summary>
        /// Not serialized, so a deserialized object comes back with the flag false.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        private bool                mAutoTrain;
        private CogRegionModeConstants  mRegionMode;
        /// <summary>
        /// May be null, which means no mask; the default constructor starts it as null.
        /// </summary>
        private CogImage8Grey       mInputImageMask;
        private int                 mInputImageMaskOffsetX;
        private int                 mInputImageMaskOffsetY;
        /// <summary>
        /// The setter keeps this within 1 to 255, and the default is the top of that range.
        /// </summary>
        private int                 mSoftnessThreshold;
        private bool                mOverallPixelCountEnabled;
        private bool                mOverallGreyscaleImageEnabled;
        private bool                mOverallColorImageEnabled;
        private bool                mGroupPixelCountsEnabled;
        private bool                mGroupGreyscaleImagesEnabled;
        private bool                mGroupColorImagesEnabled;

        #endregion Private Data Members

        /// <param name="Info">See base class.</param>
        /// <param name="Ctxt">See base class.</param>
        protected CogColorExtractorRunParams( SerializationInfo Info, StreamingContext Ctxt )
            : base( Info, Ctxt )
        {}

        public CogColorExtractorRunParams( CogColorExtractorRunParams Other )
        {

            // The source is checked before any field is read, so a null or disposed source throws
            // and nothing is copied.
            if ( Other == null )
            {
                throw new System.ArgumentNullException( "Other" );
            }
            if ( Other.mIsDisposed )
            {
                throw new System.ArgumentException( "Other" );
            }

            mIsDisposed = false;

            // Fields are assigned directly rather than through the setters, so no validation runs
            // again and no change events fire while copying.
            mAutoTrain = Other.mAutoTrain;
            mRegionMode = Other.mRegionMode;
            // Only the reference is copied, so both objects use the same mask image and any change
            // to its pixels shows in both.
            mInputImageMask = Other.mInputImageMask;
            mInputImageMaskOffsetX = Other.mInputImageMaskOffsetX;
            mInputImageMaskOffsetY = Other.mInputImageMaskOffsetY;
            mSoftnessThreshold = Other.mSoftnessThreshold;
            mOverallPixelCountEnabled = Other.mOverallPixelCountEnabled;
            mOverallGreyscaleImageEnabled = Other.mOverallGreyscaleImageEnabled;
            mOverallColorImageEnabled = Other.mOverallColorImageEnabled;
            mGroupPixelCountsEnabled = Other.mGroupPixelCountsEnabled;
            mGroupGreyscaleImagesEnabled = Other.mGroupGreyscaleImagesEnabled;
            mGroupColorImagesEnabled = Other.mGroupColorImagesEnabled;
        }

        public CogColorExtractorRunParams()
        {
            mIsDisposed = false;

            // Defaults are automatic training, the adjust-mask bounding-box region mode, no mask
            // and zero offsets.
            mAutoTrain              = true;
            mRegionMode             = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
            mInputImageMask         = null;
            mInputImageMaskOffsetX  = 0;
            mInputImageMaskOffsetY  = 0;
            // 255 is the largest value the SoftnessThreshold setter accepts.
            mSoftnessThreshold      = 255;
            // The overall count and images are produced by default, while the per-group outputs
            // stay off until enabled.
            mOverallPixelCountEnabled       = true;
            mOverallGreyscaleImageEnabled   = true;
            mOverallColorImageEnabled       = true;
            mGroupPixelCountsEnabled        = false;
            mGroupGreyscaleImagesEnabled    = false;
            mGroupColorImagesEnabled        = false;
        }

        #region Private Methods

        [HandleProcessCorruptedStateExceptions()]
        private void DisposeDangerous()
        {
            DisposeNoncritical();
        }

        private void DisposeNoncritical()
        {
            // The guard makes a repeated Dispose do no work, and the mask is only dereferenced,
            // not disposed; an object made by the copy constructor may still hold the same mask.
            if ( !this.mIsDisposed )
            {
                this.mInputImageMask = null;
            }
            this.mIsDisposed = true;
        }

        #endregion Private Methods

        // RunParam, Automatic training or use trained data
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool AutoTrain
        {
            get
            {
                // Reads are refused after disposal as well as writes.
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "AutoTrain" );
                }

                return mAutoTrain;
            }
            set
            {
                // Setters check disposal before comparing, so writing to a disposed object throws
                // even when the value would not change.
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "AutoTrain" );
                }

                // Comparing first means that setting the current value again stores nothing and
                // sends no SfAutoTrain (bit 1) notice.
                if ( value != mAutoTrain )
                {
                    mAutoTrain = value;
                    OnChanged( SfAutoTrain );
                }
            }
        }

        // how the region is applied to the input image
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelAdvanced + 1 )]
        public CogRegionModeConstants RegionMode
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "RegionMode" );
                }

                return mRegionMode;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "RegionMode" );
                }

                // Only the two pixel-aligned bounding-box modes are accepted; any other enum value
                // throws ArgumentException before the stored value is touched or a change is
                // reported.
                if ( value != CogRegionModeConstants.PixelAlignedBoundingBox && value != CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask )
                {
                    throw new System.ArgumentException( string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgEnum_1 ), "RegionMode" ), "RegionMode" );
                }

                // A valid but unchanged mode raises nothing, while a real change reports
                // SfRegionMode, bit 2.
                if ( value != mRegionMode )
                {
                    mRegionMode = value;
                    OnChanged( SfRegionMode );
                }
            }
        }

        // optional input image mask
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelAdvanced + 1 )]
        public CogImage8Grey InputImageMask
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMask" );
                }

                return mInputImageMask;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMask" );
                }

                // This is a reference comparison, so assigning the same image object again is
                // ignored. Any other object, even one with identical pixels, or null in place of
                // an image, reports SfInputImageMask, bit 4.
                if ( !object.ReferenceEquals( value, mInputImageMask ) )
                {
                    mInputImageMask = value;
                    OnChanged( SfInputImageMask );
                }
            }
        }

        // optional X offset of image mask
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelAdvanced + 1 )]
        public int InputImageMaskOffsetX
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMaskOffsetX" );
                }

                return mInputImageMaskOffsetX;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMaskOffsetX" );
                }

                // There is no range check, so any int, including a negative one, is accepted; a
                // change reports bit 8.
                if ( value != mInputImageMaskOffsetX )
                {
                    mInputImageMaskOffsetX = value;
                    OnChanged( SfInputImageMaskOffsetX );
                }
            }
        }

        // optional Y offset of image mask
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelAdvanced + 1 )]
        public int InputImageMaskOffsetY
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMaskOffsetY" );
                }

                return mInputImageMaskOffsetY;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "InputImageMaskOffsetY" );
                }

                // Works like the X offset, with no range check, and a change reports bit 16.
                if ( value != mInputImageMaskOffsetY )
                {
                    mInputImageMaskOffsetY = value;
                    OnChanged( SfInputImageMaskOffsetY );
                }
            }
        }

        // RunParam, soft threshold of intensity contribution, from 1 to 255.
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public int SoftnessThreshold
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "SoftnessThreshold" );
                }

                return mSoftnessThreshold;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "SoftnessThreshold" );
                }

                // The bounds are inclusive, so 1 and 255 pass, while 0 or 256 throw
                // ArgumentOutOfRangeException and the old value stays.
                if ( value < 1 || 255 < value )
                {
                    throw new System.ArgumentOutOfRangeException( "SoftnessThreshold", string.Format( CogLocalizer.GetString( typeof( CogCoreResourceKeys ), CogCoreResourceKeys.RkInvalidArgRange_3 ), "SoftnessThreshold", "1", "255" ) );
                }

                // For example, starting from the default 255, setting 128 stores it and reports
                // SfSoftnessThreshold, bit 32, while setting 128 again reports nothing.
                if ( value != mSoftnessThreshold )
                {
                    mSoftnessThreshold = value;
                    OnChanged( SfSoftnessThreshold );
                }
            }
        }

        // do we want the number of pixels to be dependent on the extracted colors contained in Result
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool OverallPixelCountEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallPixelCountEnabled" );
                }

                return mOverallPixelCountEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallPixelCountEnabled" );
                }

                // Stored and reported with bit 64 only on a real change, and no other setting is
                // touched.
                if ( value != mOverallPixelCountEnabled )
                {
                    mOverallPixelCountEnabled = value;
                    OnChanged( SfOverallPixelCountEnabled );
                }
            }
        }

        // whether to output an overall grey scale image of the  extracted colors
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool OverallGreyscaleImageEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallGreyscaleImageEnabled" );
                }

                return mOverallGreyscaleImageEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallGreyscaleImageEnabled" );
                }

                // Reports bit 128 on a change; the overall output switches are independent, so
                // turning this off leaves the pixel count and color image switches as they are.
                if ( value != mOverallGreyscaleImageEnabled )
                {
                    mOverallGreyscaleImageEnabled = value;
                    OnChanged( SfOverallGreyscaleImageEnabled );
                }
            }
        }

        // Do we want a colored image of the extracted colors
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool OverallColorImageEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallColorImageEnabled" );
                }

                return mOverallColorImageEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "OverallColorImageEnabled" );
                }

                // Reports bit 256 on a change, and the default constructor starts this switch as
                // true.
                if ( value != mOverallColorImageEnabled )
                {
                    mOverallColorImageEnabled = value;
                    OnChanged( SfOverallColorImageEnabled );
                }
            }
        }

        // do we want the pixel counts of the color groups
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool GroupPixelCountsEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupPixelCountsEnabled" );
                }

                return mGroupPixelCountsEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupPixelCountsEnabled" );
                }

                // Reports bit 512 on a change; this switch and the two group image switches start
                // as false.
                if ( value != mGroupPixelCountsEnabled )
                {
                    mGroupPixelCountsEnabled = value;
                    OnChanged( SfGroupPixelCountsEnabled );
                }
            }
        }

        // do we want a grey scale image for each of the color groups
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool GroupGreyscaleImagesEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupGreyscaleImagesEnabled" );
                }

                return mGroupGreyscaleImagesEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupGreyscaleImagesEnabled" );
                }

                // Reports bit 1024 on a change, independently of the overall greyscale switch.
                if ( value != mGroupGreyscaleImagesEnabled )
                {
                    mGroupGreyscaleImagesEnabled = value;
                    OnChanged( SfGroupGreyscaleImagesEnabled );
                }
            }
        }

        // do we want a colored image for each of the color groups
        [CogFilterThreshold( CogFilterThresholdConstants.UserLevelEnd + 1 )]
        public bool GroupColorImagesEnabled
        {
            get
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupColorImagesEnabled" );
                }

                return mGroupColorImagesEnabled;
            }
            set
            {
                if ( mIsDisposed )
                {
                    throw new System.ObjectDisposedException( "GroupColorImagesEnabled" );
                }

                // Reports bit 2048, the highest bit this class uses, on a change.
                if ( value != mGroupColorImagesEnabled )
                {
                    mGroupColorImagesEnabled = value;
                    OnChanged( SfGroupColorImagesEnabled );
                }
            }
        }

        #region IDisposable Members, Destructor, and Private Method

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool A_0 )
        {
            // Both branches run the same cleanup, which only drops the mask reference and sets the
            // disposed flag.
            if ( A_0 )
            {
                // dispose managed resources
                DisposeDangerous();
            }
            else
            {
                DisposeNoncritical();
            }
        }

        public void Dispose()
        {
            // After this call every property getter and setter throws ObjectDisposedException.
            Dispose( true );
            // Cleanup has already run, so the runtime is told not to finalize this object.
            GC.SuppressFinalize( this );
        }

        #endregion IDisposable Members, Destructor, and Private Method
    }
}
