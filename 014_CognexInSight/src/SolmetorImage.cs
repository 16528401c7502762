using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.Telvaren;
using Cognex.Telvaren.Common;
using EventNotificationDelegate = Cognex.Telvaren.Common.EventNotificationDelegate;
using EventNotification = Cognex.Telvaren.Common.EventNotification;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Implementation;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Graphic.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.InSight
{
    /// <summary>
    /// SolmetorImage represents an InSight sensor image.  An InSight sensor processes many images during its
    /// operation that are displayed in the control panel.  Primarily, it is the acquired images that are
    /// of interest during control panel operation.  SolmetorImage's are acquired automatically after the
    /// acquelist.ListCount-1's execution.  SolmetorImage's may also be captured from Sessions by executing an
    /// ImageResultSet from the spreadsheet programming language by using the Sensor APIs, or by executing
    /// a snap-image command.
    /// <para>SolmetorImage caches images requested from InSight sensors to enable efficient and repeated use.</para>
    /// </summary>
    [SerializableAttribute]
    [Guid("20945F6C-7D5D-4a11-9929-6E342640F686")]
    public sealed partial class SolmetorImage :
       ISerializable, IDisposable,
       System.IServiceProvider
    {
        private int _referenceCount;
        private TelvarenImageConfiguration _lastImageConfiguration;

        #region Constructors

        /// <summary>
        /// Constructs a new SolmetorImage with default properties.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public SolmetorImage()
        { }

        /// <summary>
        /// Initializes the image with the specified properties.  The image will use the
        /// specified size and format, and will have a valid row/column and image region.
        /// This method is indended for testing and debugging only.
        /// </summary>
        /// <param name="width">The width of the image to create.</param>
        /// <param name="height">The height of the image to create.</param>
        /// <param name="format">The desired image format</param>
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Initialize(int width, int height, SolmetorPixelFormat format)
        {
            mPixelFormat = format;
            mCellRow = 0;
            mCellCol = 0;
            mWidth = width;
            mHeight = height;
            mImageRegion = new Rectangle( 0,0, width, height );
            mCroppedRegion = mImageRegion;
            mResolution = SolmetorImageResolution.Full;
            ConstructBuffer( format );
            mState = ImageState.Complete;
        }

        internal void SetImageRegion( Rectangle region )
        {
         mImageRegion = region;
         mCroppedRegion = region;
        }

        /// <summary>
        /// Constructs a SolmetorImage from the supplied image buffer.  The entire buffer is converted to an
        /// image.
        /// </summary>
        /// <param name="imageBuffer">The storage for the image.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public SolmetorImage( ISolmetorImageBuffer imageBuffer )
        {
            if( imageBuffer != null )
            {
                mPixelFormat = imageBuffer.PixelFormat;
                mCellRow = 0;
                mCellCol = 0;
                mWidth = imageBuffer.Size.Width;
                mHeight = imageBuffer.Size.Height;
                mImageRegion = new Rectangle( 0, 0, mWidth, mHeight );
                mCroppedRegion = mImageRegion;
                mResolution = SolmetorImageResolution.Full;
                mBuffer.Set( imageBuffer );
                mState = ImageState.Complete;
            }
        }
        #endregion

        #region Public methods
        [ComVisible( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public int AddReference()
        {
            // Counts holders of this image. Dispose only releases the buffer once the count drops
            // below 1.
            return ++_referenceCount;
        }

       public void Dispose()
       {
          // Each Dispose call lowers the count. An image that never had AddReference called is
          // released by its first Dispose.
          _referenceCount--;
          if (_referenceCount < 1) this.Dispose( true );
       }

       // Methods used by the ISolmetorImage interface

        [ComVisible( false )]
        /// <summary>
        /// Converts an image into a Bitmap.  Internally, the system usually stores images in bitmaps anyway.
        /// </summary>
        /// <returns>A bitmap version of the image</returns>
        public Bitmap ToBitmap()
        {
            return Buffer.ToBitmap();
        }

        [ComVisible(false)]
        /// <summary>
        /// GetPixel returns the specific pixel value in the image.  The value returned is in the form of
        /// a Color.  An exception is thrown if the channel is out of range.
        /// </summary>
        /// <param name="row">specifies the pixel row of the pixel to retrieve.</param>
        /// <param name="column">specifies the pixel column of the pixel to retrieve.</param>
        /// <returns>The Color value at a specific location.</returns>
        public Color GetPixel( int row, int column )
        {
            // The buffer takes (x, y), so column and row are swapped here.
            return Buffer.GetPixel( column, row );
        }

        /// <summary>
        /// GetPixelGrayscale returns the specific pixel value in the image.  If the underlying image
        /// format is Grayscale, the returned value will simply be the grayscale value.  If the image is in
        /// color, the returned value will be computed as the mean of the intensities of the three channels.
        /// </summary>
        /// <param name="row">specifies the pixel row of the pixel to retrieve.</param>
        /// <param name="column">specifies the pixel column of the pixel to retrieve.</param>
        /// <returns>The pixel value on the grayscale scale.</returns>
        public byte GetPixelGrayscale( int row, int column )
        {
            Color myColor = Buffer.GetPixel( column, row );
            // The mean is worked out in int before the cast, so it cannot overflow. For example,
            // (255 + 0 + 128) / 3 gives 127.
            return (byte)((myColor.R + myColor.G + myColor.B) / 3);
        }
        #endregion

        #region Public properties

        public SolmetorPixelFormat PixelFormat
        {
            get { return mPixelFormat; }
        }


        /// <summary>
        /// Gets the height of the image in pixels.
        /// </summary>
        public int Height
        {
            get { return mHeight; }
        }

        /// <summary>
        /// Gets the width of the image in pixels.
        /// </summary>
        public int Width
        {
            get { return mWidth; }
        }

        /// <summary>
        /// Gets the cell row and column location of the sensor that the image came from.
        /// For example, the location of the acquiring sensor.
        /// A location of (0,0) is the upper left sensor or cell.  Valid row values range from 0 to 2.
        /// Valid column values range from 0 to 4.
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return new SolmetorCellLocation( mCellRow, mCellCol ); }
        }

        /// <summary>
        /// Gets the starting row in the sensor's image from which pixels were taken.  When XY-Square is
        /// smaller than 640x480, not each pixel location in the Height dimension comes from the sensor's
        /// image.  For example, when XY-square is 128x96, the StartRow is 192.  Although the ClippingRegion
        /// tracks similar information for "virtually grown" images, neither quantity reports a radically
        /// different result, they're just computed differently intentionally.
        /// </summary>
        public int StartRow
        {
            get { return mImageRegion.Y; }
        }

        /// <summary>
        /// Gets the starting column of the sensor's image from which pixels were taken.  When XY-Square is
        /// smaller than 640x480, not each pixel location in the Width dimension comes from the sensor's
        /// image.  For example, when XY-square is 128x96, the StartColumn is 288.  Although the
        /// ClippingRegion tracks similar information for "virtually grown" images, neither quantity reports
        /// a radically different result, they're just computed differently intentionally.
        /// </summary>
        public int StartColumn
        {
            get { return mImageRegion.X; }
        }

        /// <summary>
        /// Gets the width in pixels of the sensor's image from which pixel values were taken.
        /// </summary>
        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public int AcquiredWidth
        {
            get { return mImageRegion.Width; }
        }

        /// <summary>
        /// Gets the height in pixels of the sensor's image from which pixel values were taken.  When
        /// XY-Square is 128x96, only 96 pixels are taken from the sensor's image.
        /// </summary>
        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public int AcquiredHeight
        {
            get { return mImageRegion.Height; }
        }

        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        /// <summary>
        /// Retrieves the viewable area that would result from cropping the acquired image to the actually
        /// transmitted image.  This propery exists for Testing/Diagnostic purposes
        /// </summary>
        public Rectangle CroppedRegion
        {
            get { return mCroppedRegion; }
        }

        /// <summary>
        /// Retrieves the downsample factor of the transmitted Image.  For example, an image with resolution
        /// Full has no downsampling at all, but an image with Resolution Half would only have locations
        /// (0,0), (0,2), (0,...), (2,0), (2,2), (2,...), etc.  Every other row and every other column was
        /// dropped.
        /// </summary>
        public SolmetorImageResolution Resolution
        {
            get { return mResolution; }
        }


        [ComVisible( false )]
        /// <summary>
        /// Retrieves the region that has been transmitted to the host.  For images generated by "Grow XY",
        /// the clipping region accounts for the area added by the automatic growth.  The area returned
        /// indciates how much real pixel data exists in this transmitted image.  For operators that write
        /// unspecified values into a background area, then ClippingRegion describes where those regions
        /// can be found
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public SolmetorGraphicRegion ClippingRegion
        {
            get { return mClippingRegion; }
        }

        /// <summary>
        /// Orientation attribute of the image.  Returns a TelvarenCoordinateOrientation.
        /// </summary>
        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public TelvarenCoordinateOrientation Orientation
        {
            get { return mOrientation; }
        }

        /// <summary>
        /// The id of the image.
        /// </summary>
        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public int Id
        {
            get { return mID; }
        }

       [ComVisible( false )]
       [EditorBrowsable( EditorBrowsableState.Never )]
       public int AcqSeqNum
       {
          get
          {
             return this.mAcqSeqNum;
          }
       }

        [ComVisible( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public object AppliedColorMap
        {
            get;
            set;
        }

        #endregion

        #region Internal properties

        internal bool ReceivingData
        {
            get { return (this.mState == ImageState.Receiving); }
        }

        #endregion


        #region Internal Methods

        internal unsafe void ConvertColors( TelvarenColor fromColor, TelvarenColor toColor )
        {
            lock (this)
            {
                // A disposed image is left as it is. An image still being received is refused,
                // because its pixels are not all present yet.
                if (this.mState == ImageState.Disposed) return;
                if (this.mState != ImageState.Complete)
                {
                    throw new System.InvalidOperationException( "Converting colors is not allowed on a partially assembled image." );
                }

                ITelvarenImageData bufferStorage = null;
                try
                {
                    ITelvarenImageBuffer buffer = mBuffer.Get().GetNativeStorage() as ITelvarenImageBuffer;
                    bufferStorage = buffer.LockBits( new TelvarenRectangle( TelvarenVector2.Empty, buffer.Size ), TelvarenImageLockMode.ReadWrite );
                    byte* data = (byte*)bufferStorage.Scan0.ToPointer();

                    int height;
                    int width;
                    // With sideways orientations the buffer was made with its width and height
                    // swapped (see ConstructBuffer), so the swapped sizes are passed to the native
                    // color map.
                    switch (this.Orientation)
                    {
                    case TelvarenCoordinateOrientation.RightSideDown:
                    case TelvarenCoordinateOrientation.RightSideUp:
                    case TelvarenCoordinateOrientation.MirrorXRightSideDown:
                    case TelvarenCoordinateOrientation.MirrorXRightSideUp:
                        width = this.Height;
                        height = this.Width;
                        break;
                    default:
                        width = this.Width;
                        height = this.Height;
                        break;
                    }

                    // Only RGB565 and 24-bit RGB are remapped. Other formats pass through
                    // unchanged. For RGB565, both colors are first converted to 565 form so they
                    // match the stored pixels.
                    switch (this.mPixelFormat)
                    {
                    case SolmetorPixelFormat.Format16bppRgb565:
                        TelvarenNativeMethods.ColorMapRGB565((short*)data, bufferStorage.Stride, width, height,
                            TelvarenColorConversion.Rgb888ToRgb565( fromColor.Rgb ), TelvarenColorConversion.Rgb888ToRgb565( toColor.Rgb ));
                        break;
                    case SolmetorPixelFormat.Format24bppRgb:
                        TelvarenNativeMethods.ColorMap24bppRgb( data, bufferStorage.Stride, width, height,
                            fromColor.Rgb, toColor.Rgb );
                        break;
                    }
                }
                finally
                {
                    // Unlocks only if LockBits succeeded, even when the color mapping throws.
                    if (bufferStorage != null)
                    {
                        (mBuffer.Get().GetNativeStorage() as ITelvarenImageBuffer).UnlockBits( bufferStorage );
                    }
                }
            }
        }

        /// <summary>
        /// Sets up an image for use after the first image packet has been determined.  This includes
        /// reading the first packet, making a determination about how to use the packet, and setting up
        /// the image receiving buffer and state machine
        /// </summary>
        /// <param name="cfg">First packet information</param>
        internal void InitializeFromFirstPacket( ImageConfig cfg, TelvarenImageConfiguration desiredConfig )
        {
            // Save for checking while scanning
            _lastImageConfiguration = desiredConfig;

            // Cache client preferences
            if (mState == ImageState.Receiving) this.ResetReceive();
            mExpectedSegment = 0;
            mIncomingWidth = cfg.ReceivedImageWidth;
            mIncomingHeight = cfg.ReceivedImageHeight;
            mIncomingOrientation = Value2TelvarenOrientation( cfg.ImageOrientation );
            mRemainingIncomingRows = mIncomingHeight;
            mDeferredImageComplete = false;
            Rectangle desiredImageRegion = new Rectangle( cfg.CroppedImageStartColumn, cfg.CroppedImageStartRow, cfg.CroppedImageWidth, cfg.CroppedImageHeight );
            mResolution = cfg.Resolution;
            mRescaleWhileReceiving = false;

            // Initialize for the native geometry
            mPixelFormat = cfg.PixelFormat;
            mCroppedRegion = new Rectangle( cfg.CroppedImageStartColumn, cfg.CroppedImageStartRow, cfg.CroppedImageWidth, cfg.CroppedImageHeight );

            // If it's a JPEG, we don't rescale (yet)
            if (cfg.DataCompression == ImageConfig.Compression.JPEG)
            {
                mWidth = mIncomingWidth;
                mHeight = mIncomingHeight;
                mOrientation = mIncomingOrientation;
                mReorientationOperation = null;
                mRemainingIncomingRows = 0;
                mRemainingJpegSegments = cfg.JpegSegmentCount;
                // Room is kept for 38000 bytes per JPEG segment. The rows are not counted for
                // JPEG, only the segments.
                mJpegBuf = new byte[38000 * cfg.JpegSegmentCount];
                mReorientationOperation = null;
            }
            else
            {
                // We're going to want to reconcile the initvals and delta values in case the incoming geometry
                // changes (if, for example, growXY has altered the image after the first segment was emitted).
                // No need to do so until we're done reading the beginning of the image, since the clipping region
                // is a record at the end of the packet.
                if (!desiredConfig.IsEmpty)
                {
                    TelvarenRectangleF desRect = desiredConfig.ValidBounds;

                    // If you can't find a clip region, set it to where we think it is
                    if (desRect.IsEmpty) desRect = new TelvarenRectangleF( desiredImageRegion.X - 0.5f, desiredImageRegion.Y - 0.5f, desiredImageRegion.Width, desiredImageRegion.Height );
                    // Scale is the bounds size per output pixel. The Max keeps an empty desired
                    // size from dividing by zero.
                    float scaleX = desRect.SizeX / Math.Max( 1, desiredConfig.Size.X );
                    float scaleY = desRect.SizeY / Math.Max( 1, desiredConfig.Size.Y );

                    // rectangles drawn'round pixels may return fractions; images can't do that. Round to nearest integer pixel.
                    // Use the rounding mask.  Add 0.5 and floor.
                    mCroppedRegion = new Rectangle( (int)Math.Round( desRect.X + 0.5 ),
                                                    (int)Math.Round( desRect.Y + 0.5 ),
                                                    (int)Math.Round( desRect.SizeX ),
                                                    (int)Math.Round( desRect.SizeY ) );

                    // Constrict the usable area to what's actually there
                    mCroppedRegion.Intersect( desiredImageRegion );

                    // max 1x1 images because scaleX/sizeX/scaleY/sizeY are floating point values.  Failure
                    // to round will result in zero rows/zero columns being returned from the getBufferSize
                    // in a constructBuffer returning an error.
                    this.mWidth = Math.Max( 1, (int)Math.Round( mCroppedRegion.Width / scaleX ) );
                    this.mHeight = Math.Max( 1, (int)Math.Round( mCroppedRegion.Height / scaleY ) );
                    this.mOrientation = desiredConfig.Orientation;

                    // Rescaling is needed when the output size differs from what arrives, or when
                    // the crop is smaller than the region sent.
                    mRescaleWhileReceiving = (mWidth != mIncomingWidth) || (mHeight != mIncomingHeight) || (desiredImageRegion != mCroppedRegion);

                    // If the orientations don't match or the structure rescales, we're forced into raw
                    // coords, and must rescale from there.
                    if( mOrientation != mIncomingOrientation )
                    {
                        if (mReorientationOperation == null)
                        {
                            // The reorientation object is reused across images when one exists,
                            // and made only the first time.
                            mReorientationOperation = TelvarenOrthogonalOperation.ReorientationOperation( mIncomingOrientation, mOrientation );
                        }
                        else
                        {
                            mReorientationOperation.SetToReorient( mIncomingOrientation, mOrientation );
                        }

                        mRescaleWhileReceiving = true;
                    }
                    else
                    {
                        mReorientationOperation = null;
                    }

                    // The desired pixel format replaces the sensor's. Formats not listed keep the
                    // sensor format.
                    switch (desiredConfig.PixelFormat)
                    {
                    case TelvarenPixelFormat.RGB565:
                        mPixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                        break;
                    case TelvarenPixelFormat.RGB888:
                        mPixelFormat = SolmetorPixelFormat.Format24bppRgb;
                        break;
                    case TelvarenPixelFormat.Grayscale8:
                        mPixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                        break;
                    }

                    // Compute Bresenham's coefficients if we must compute scaling
                    if (mRescaleWhileReceiving)
                    {
                        // While rescaling, only 8-bit gray, RGB565 and 24-bit RGB are kept. 32-bit
                        // becomes 24-bit and any other format becomes RGB565.
                        switch (mPixelFormat)
                        {
                        case SolmetorPixelFormat.Format32bppRgb:
                            // We interpolate linearly, so there's no point in an alpha channel here.
                            mPixelFormat = SolmetorPixelFormat.Format24bppRgb;
                            break;

                        case SolmetorPixelFormat.Format8bppGrayscale:
                            // We can interpolate this fine
                            break;

                        case SolmetorPixelFormat.Format16bppRgb565:
                            // Interpolation is nearly as fast with this as what's there
                            break;

                        case SolmetorPixelFormat.Format24bppRgb:
                            // Can interpolate this fine
                            break;

                        default:
                            // Can't interpolate anything remotely compessed
                            mPixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                            break;
                        }

                        // We aren't quite rescaling from a virtual origin.  If regions ago off the left, we may
                        // run into problems with addressing off the left edge.  This bump shifts the starting
                        // source X address so it's always positive.  You can't bump right, but you can't go
                        // entire regions off the right edge since the virtual image data has already been allocated
                        // in _bitmap, this is true for the Y values as well

                        int soiSourceDX = (mIncomingWidth * mCroppedRegion.Width + desiredImageRegion.Width / 2) / desiredImageRegion.Width;
                        float initXDelta = mCroppedRegion.Width <= 0 ? 0f : (float)(mCroppedRegion.X - desiredImageRegion.X) * mWidth / mCroppedRegion.Width;

                        // Compute deltaX as a ratio in fixed point math
                        mSourceDX16 = (soiSourceDX << 16) / mWidth;
                        // The starting offset is the crop's shift from the region, in output
                        // pixels, times the step. This makes the first sample fall at the crop's
                        // left edge.
                        mSourceX16 = (int)(initXDelta * mSourceDX16);

                        int scanSourceDY = (mIncomingHeight * mCroppedRegion.Height + desiredImageRegion.Height / 2) / desiredImageRegion.Height;
                        float initYDelta = mCroppedRegion.Height <= 0 ? 0f : (float)(mCroppedRegion.Y - desiredImageRegion.Y) * mHeight / mCroppedRegion.Height;

                        // Compute deltaY as a ratio
                        mSourceDY16 = (scanSourceDY << 16) / mHeight;
                        mSourceY16 = (int)(initYDelta * mSourceDY16);
                    }
                }
                else
                {
                    // USE YARS's results as default.  Otherwise we could have AcquiredRegion != SourceDimensions
                    this.mWidth = mIncomingWidth;
                    this.mHeight = mIncomingHeight;
                    mOrientation = mIncomingOrientation;
                    mReorientationOperation = null;
                }
            }

            // Image-specific, independent of the geometry
            mCellRow = cfg.cellRow;
            mCellCol = cfg.cellCol;
            mImageRegion = new Rectangle( cfg.AcquiredImageStartColumn, cfg.AcquiredImageStartRow, cfg.AcquiredImageWidth, cfg.AcquiredImageHeight );
            mClippingRegion = cfg.ClippingRegion;
            mID = cfg.id;
            mAcqSeqNum = cfg.acqSeqNum;

            // The buffer must be built after the format and size are final, since both set its
            // layout.
            ConstructBuffer( mPixelFormat );

            mState = ImageState.Receiving;
        }

        private void ImageComplete()
        {
            mState = ImageState.Complete;
            // The JPEG staging buffer is freed once the image is complete. Only the pixel buffer
            // is kept.
            mJpegBuf = null;
        }

        private void ResetReceive()
        {
            mState = ImageState.Uninitialized;
            mExpectedSegment = 0;
            mRemainingJpegSegments = 0;
            mDestinationRow = 0;
            mBuffer.Set( null );
            mJpegBuf = null;
        }

        // Internal, for use by presentation controls.  Unpublished.

        /// <summary>
        /// Gets the underlying image buffer, if there is one (e.g. the image is completely received and
        /// there are no transient errors).
        /// </summary>
        /// <value>The image buffer, or <see langword="null"/> if there is no underlying image buffer.</value>
        [ComVisible(false)]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public ISolmetorImageBuffer Buffer
        {
         get
         {
            return this.mBuffer.Get();
         }
        }

        private void ConstructBuffer( SolmetorPixelFormat imgType )
        {
            // contruct the pixel data buffer
            Size size = mReorientationOperation != null && mReorientationOperation.IsSideways
                       ? new Size( mHeight, mWidth ) : new Size( mWidth, mHeight );

            ISolmetorImageBuffer buffer = SolmetorImageBuffer.CreateNew( size, imgType );
            this.mBuffer.Set( buffer );
        }
        private static TelvarenCoordinateOrientation Value2TelvarenOrientation( int orientationValue )
        {
            // Sensor orientation keys run from 24 to 31. An unknown key is treated as Normal.
            switch (orientationValue)
            {
            case 25:
                return TelvarenCoordinateOrientation.UpsideDown;
            case 26:
                return TelvarenCoordinateOrientation.MirrorYRightSideDown;
            case 27:
                return TelvarenCoordinateOrientation.MirrorYRightSideUp;
            case 28:
                return TelvarenCoordinateOrientation.RightSideDown;
            case 29:
                return TelvarenCoordinateOrientation.RightSideUp;
            case 30:
                return TelvarenCoordinateOrientation.MirrorXRightSideDown;
            case 31:
                return TelvarenCoordinateOrientation.MirrorXRightSideUp;
            case 24:
            default:
                return TelvarenCoordinateOrientation.Normal;
            }
        }

        #endregion

        #region Private Methods

        // This is for completeness.  Most 'Dispose' operations are actually
        // assignments to null, which set off the garbage collector.  The garbage
        // collector cannot collect a bitmap, since it lives in the GDI pool, which
        // is a hard limit on the system.  The FxCop program will ding you for not
        // having this code.  It's better to have it, just in case.
        private void Dispose( bool disposing )
        {
            if (disposing == true)
            {
                // Locks on the same object that ConvertColors holds. This way the buffer cannot be
                // released while its bits are locked.
                lock (this)
                {
                    mState = ImageState.Disposed;
                    mJpegBuf = null;
                    mBuffer.Set( null );
                }
            }
        }
        #endregion

        #region IServiceProvider Members

        object System.IServiceProvider.GetService( Type serviceType )
        {
            // Only the reference-count service is offered. Each request wraps this image in a new
            // counter.
            if (serviceType == typeof( ITelvarenReferenceCount ))
            {
                return new ReferenceCounter( this );
            }
            else
            {
                return null;
            }
        }

        private class ReferenceCounter : ITelvarenReferenceCount, IDisposable
        {
            private readonly SolmetorImage _obj;

            public ReferenceCounter( SolmetorImage obj )
            {
                _obj = obj;
            }

            public int  AddReference()
            {
 	            return _obj.AddReference();
            }
            public void Dispose()
            {
                // Disposing the wrapper lowers the shared count of the image. It does not release
                // the image directly.
                _obj.Dispose();
            }
        }
        #endregion

        private enum ImageState
        {
            Uninitialized,
            Receiving,
            Complete,
            Disposed
        }

        #region Implementation fields

        // These represent the actual image
        private SolmetorPixelFormat mPixelFormat = SolmetorPixelFormat.Format8bppGrayscale;    // image format
        private int mCellRow = 0;                   // image cell row
        private int mCellCol = 0;                   // image cell column
        private int mWidth = 640;                   // image width in pixels
        private int mHeight = 480;                  // image height in pixels
        private Rectangle mImageRegion = new Rectangle(); // sub-region of image actually transmitted
        private Rectangle mCroppedRegion = new Rectangle();   // sub-region of image that is cropped
        private SolmetorGraphicRegion mClippingRegion;
        private int mID = 0;                        // image id number
        private int mAcqSeqNum;                     // Sequence number
        private byte[] mJpegBuf = null;             // Contains JPEG image as received
        private TelvarenCoordinateOrientation mOrientation = TelvarenCoordinateOrientation.Normal;

        // This object works with the non-serialized buffer(s) that actually
        // contain the pixels
        [NonSerialized]
        private TelvarenReferenceHandle<ISolmetorImageBuffer> mBuffer;
        [NonSerialized]
        private int mDestinationRow = 0;                // Which row of the image we are at
        [NonSerialized]
        private int mRemainingJpegSegments = 0;         // Remaining segments of JPEG to receive
        [NonSerialized]
        private SolmetorImageResolution mResolution;

        private TelvarenOrthogonalOperation mReorientationOperation;  // If reorienting, the permutation cache to write last

        // These represent the state of the image.  In the case of serialization, they are meaningless
        private ImageState mState = ImageState.Uninitialized;
        [NonSerialized]
        private int mExpectedSegment = 0;               // which segment comes next
        [NonSerialized]
        private int mIncomingWidth = 0;                 // raw segment width
        [NonSerialized]
        private int mIncomingHeight = 0;                // raw segment height (set after first packet)
        [NonSerialized]
        private int mRemainingIncomingRows = 0;         // rows remaining to get (counts down toward 0 when all in)

        [NonSerialized]
        private bool mDeferredImageComplete = false;

        // Rescaling data.  The calculations in this section varies according to whether scaling is in progress or not.
        // Use a ratio operator for the fallthru scaling.  Allow us to treat these as numerators with common denominators.
        [NonSerialized]
        private bool mRescaleWhileReceiving = false;
        [NonSerialized]
        private TelvarenCoordinateOrientation mIncomingOrientation = TelvarenCoordinateOrientation.Normal;
        // 16.16 fixed point math; Bresenham's segment resizing: Ratio of what we expect/what was sent
        [NonSerialized]
        private int mSourceX16;                         // initial offset 16:16
        [NonSerialized]
        private int mSourceY16;                         // initial offset 16:16
        [NonSerialized]
        private int mSourceDX16;                        // delta X 16:16
        [NonSerialized]
        private int mSourceDY16;                        // delta Y 16:16
        #endregion
    }
}
