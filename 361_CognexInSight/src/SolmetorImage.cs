/*
 * Holds one image that is either received in segments from a sensor connection, wrapped around an
 * existing pixel buffer, or rebuilt by deserialization, and hands it out as a bitmap, file, COM
 * picture or single pixels once it is complete. InitializeFromFirstPacket must run before a
 * transfer: it records the incoming size, crop, orientation and pixel format, decides whether rows
 * must be stretched or reoriented while arriving, allocates the buffer and enters the Receiving
 * state. NewPacket then consumes each segment in order, collecting JPEG bytes or copying,
 * converting or stretching raw rows into the locked native buffer, and marks the image Complete
 * when all incoming rows are consumed. A segment out of sequence or for another cell drops the
 * partial image back to Uninitialized. Every public pixel accessor goes through
 * GetValidatedImageBuffer, which refuses until the state is Complete, and lifetime is counted
 * through AddReference and Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight;

/// <summary>
/// Serialized through ISerializable, so only the pixel array, pixel format, cell location, regions
/// and resolution persist; the NonSerialized fields are per-transfer receive state and are never
/// restored.
/// </summary>
[Serializable]
[Guid("20945F6C-7D5D-4a11-9929-6E342640F686")]
public sealed class SolmetorImage : ISerializable, IDisposable, IServiceProvider
{
    private SolmetorSheetDefinition mCellSheet;
    private int mCellRow;
    private int mCellCol;
    /// <summary>
    /// Acquired region on the sensor, whose Y and X are reported as StartRow and StartColumn.
    /// </summary>
    private Rectangle mImageRegion;
    private Rectangle mCroppedRegion;
    private Rectangle mIncomingCroppedRegion;
    private int mID;
    private int mAcqSeqNum;
    private SolmetorGraphicRegion mClippingRegion;
    /// <summary>
    /// Holds the concatenated JPEG segments during a compressed transfer; it is null at other
    /// times.
    /// </summary>
    private byte[] mJpegBuf;
    private TelvarenCoordinateOrientation mOrientation;
    /// <summary>
    /// When set and not empty, raw rows are written through this remapping, and when it is sideways
    /// the buffer is allocated with width and height swapped.
    /// </summary>
    private TelvarenOrthogonalOperation mReorientationOperation;
    [NonSerialized]
    private TelvarenReferenceHandle<ISolmetorImageBuffer> mBuffer;
    [NonSerialized]
    private TelvarenReferenceHandle<ISolmetorImageBuffer> mOriginalBuffer;
    [NonSerialized]
    private int mDestinationRow;
    [NonSerialized]
    private int mRemainingJpegSegments;
    [NonSerialized]
    private SolmetorImageResolution mResolution;
    private ImageState mState;
    [NonSerialized]
    private int mExpectedSegment;
    [NonSerialized]
    private int mIncomingWidth;
    [NonSerialized]
    private int mIncomingHeight;
    /// <summary>
    /// Source rows still expected from the sender; it can reach zero after the destination is full
    /// or stay positive after it, which mDeferredImageComplete covers.
    /// </summary>
    [NonSerialized]
    private int mRemainingIncomingRows;
    /// <summary>
    /// Set once the destination is full while the sender still has rows to send, so later segments
    /// are counted but not copied.
    /// </summary>
    [NonSerialized]
    private bool mDeferredImageComplete;
    [NonSerialized]
    private bool mRescaleWhileReceiving;
    [NonSerialized]
    private TelvarenCoordinateOrientation mIncomingOrientation;
    /// <summary>
    /// The four fields below are 16.16 fixed-point source positions and steps, so 65536 means one
    /// source pixel.
    /// </summary>
    [NonSerialized]
    private int mSourceX16;
    [NonSerialized]
    private int mSourceY16;
    [NonSerialized]
    private int mSourceDX16;
    [NonSerialized]
    private int mSourceDY16;
    private readonly string mUrl;
    /// <summary>
    /// Starts at zero, so a single Dispose with no prior AddReference already drops it below one
    /// and releases the buffers.
    /// </summary>
    private int _referenceCount;
    private TelvarenImageConfiguration _lastImageConfiguration;
    /// <summary>
    /// These defaults stay in effect until Initialize, InitializeFromFirstPacket or a buffer
    /// constructor replaces them.
    /// </summary>
    private SolmetorPixelFormat mPixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
    private int mWidth = 640;
    private int mHeight = 480;

    /// <summary>
    /// Leaves the state Uninitialized with no buffer; every pixel accessor throws until Initialize
    /// or a transfer fills it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorImage()
    {
    }

    /// <summary>
    /// Allocates a blank buffer of the given size and format and marks it Complete at once; the
    /// whole buffer is both the image and the cropped region.
    /// </summary>
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Initialize(int width, int height, SolmetorPixelFormat format)
    {
        mPixelFormat = format;
        mCellSheet = SolmetorSheetDefinition.Default;
        mCellRow = 0;
        mCellCol = 0;
        mWidth = width;
        mHeight = height;
        mImageRegion = new Rectangle(0, 0, mWidth, mHeight);
        mCroppedRegion = mImageRegion;
        mResolution = SolmetorImageResolution.Full;
        ConstructBuffer(format);
        mState = ImageState.Complete;
    }

    /// <summary>
    /// Width comes from dimension 0 and height from dimension 1 of the stored pixel array, so the
    /// array is indexed column first; the two crop entries are optional and fall back to the image
    /// region and then the cropped region when reading them fails.
    /// </summary>
    private SolmetorImage(SerializationInfo info, StreamingContext context)
    {
        mPixelFormat = (SolmetorPixelFormat)info.GetInt32("PixelFormat");
        mCellSheet = new SolmetorSheetDefinition(info.GetInt32("CellSheetIndex"), info.GetString("CellSheetName"));
        mCellRow = info.GetInt32("CellRow");
        mCellCol = info.GetInt32("CellCol");
        Array pixels = (Array)info.GetValue("Pixels", typeof(Array));
        mWidth = pixels.GetLength(0);
        mHeight = pixels.GetLength(1);
        mImageRegion = (Rectangle)info.GetValue("ImageRegion", typeof(Rectangle));
        mResolution = (SolmetorImageResolution)info.GetInt32("Resolution");
        try
        {
            mCroppedRegion = (Rectangle)info.GetValue("CroppedRegion", typeof(Rectangle));
        }
        catch
        {
            mCroppedRegion = mImageRegion;
        }
        try
        {
            mIncomingCroppedRegion = (Rectangle)info.GetValue("IncomingCroppedRegion", typeof(Rectangle));
        }
        catch
        {
            mIncomingCroppedRegion = mCroppedRegion;
        }
        // The buffer is rebuilt before the stored pixels are written into it from the origin,
        // covering the whole array length.
        ConstructBuffer(mPixelFormat);
        Buffer.WritePixels(pixels, 0, mPixelFormat, new Point(0, 0), pixels.Length);
        mState = ImageState.Complete;
    }

    /// <summary>
    /// A null buffer leaves every field at its default, including the Uninitialized state, so the
    /// object holds no pixels and accessors throw.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorImage(ISolmetorImageBuffer imageBuffer)
    {
        if (imageBuffer != null)
        {
            mPixelFormat = imageBuffer.PixelFormat;
            mCellSheet = SolmetorSheetDefinition.Default;
            mCellRow = 0;
            mCellCol = 0;
            mWidth = imageBuffer.Size.Width;
            mHeight = imageBuffer.Size.Height;
            mImageRegion = new Rectangle(0, 0, mWidth, mHeight);
            mCroppedRegion = mImageRegion;
            mResolution = SolmetorImageResolution.Full;
            mBuffer.Set(imageBuffer);
            mOriginalBuffer.Set((ISolmetorImageBuffer)null);
            mState = ImageState.Complete;
        }
    }

    /// <summary>
    /// The chained constructor tolerates null, but this body then reads imageBuffer.Size, so a null
    /// buffer here throws NullReferenceException. With rowOffset 10, columnOffset 20 and a 100 by
    /// 50 buffer, ImageRegion becomes (20, 10, 100, 50), giving StartRow 10 and StartColumn 20.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorImage(ISolmetorImageBuffer imageBuffer, SolmetorCellLocation cellLocation, int rowOffset, int columnOffset, int id, string url) : this(imageBuffer)
    {
        mID = id;
        mUrl = url;
        mImageRegion = new Rectangle(columnOffset, rowOffset, imageBuffer.Size.Width, imageBuffer.Size.Height);
        mCroppedRegion = mImageRegion;
        mIncomingCroppedRegion = mCroppedRegion;
        SolmetorImageLocation offset = new SolmetorImageLocation((float)rowOffset, (float)columnOffset);
        mClippingRegion = new SolmetorGraphicRegion(cellLocation, offset, imageBuffer.Size.Height, (float)imageBuffer.Size.Width, 0f, 0f, string.Empty);
    }

    /// <summary>
    /// Returns the count after incrementing; each call must be matched by one Dispose before the
    /// buffers are released.
    /// </summary>
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int AddReference()
    {
        return ++_referenceCount;
    }

    /// <summary>
    /// Buffers are released only when the count falls below one. After two AddReference calls the
    /// count is 2; the first Dispose leaves 1 and keeps the pixels, the second reaches 0 and
    /// disposes.
    /// </summary>
    public void Dispose()
    {
        _referenceCount--;
        if (_referenceCount < 1)
        {
            Dispose(true);
        }
    }

    /// <summary>
    /// Entry names written here must match those read by the deserialization constructor, which
    /// takes width and height from the pixel array's dimensions.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("PixelFormat", (int)mPixelFormat);
        info.AddValue("CellSheetIndex", mCellSheet.Index);
        info.AddValue("CellSheetName", mCellSheet.Name);
        info.AddValue("CellRow", mCellRow);
        info.AddValue("CellCol", mCellCol);
        info.AddValue("Pixels", Buffer.GetPixels(2));
        info.AddValue("ImageRegion", mImageRegion, typeof(Rectangle));
        info.AddValue("Resolution", (int)mResolution);
        info.AddValue("CroppedRegion", mCroppedRegion, typeof(Rectangle));
        info.AddValue("IncomingCroppedRegion", mIncomingCroppedRegion, typeof(Rectangle));
    }

    /// <summary>
    /// Like Save and ToPicture, this throws SolmetorIncompleteImageException while the buffer is
    /// null or a transfer is still in progress.
    /// </summary>
    [ComVisible(false)]
    public Bitmap ToBitmap()
    {
        return GetValidatedImageBuffer().ToBitmap();
    }

    public void Save(string fileName)
    {
        GetValidatedImageBuffer().Save(fileName);
    }

    [ComVisible(true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public object ToPicture()
    {
        return GetValidatedImageBuffer().ToPicture();
    }

    /// <summary>
    /// Goes through ToBitmap, so the same completeness check applies, and the temporary bitmap is
    /// disposed after writing.
    /// </summary>
    [ComVisible(false)]
    public void Save(string filename, ImageFormat format)
    {
        using (Bitmap bitmap = ToBitmap())
        {
            bitmap.Save(filename, format);
        }
    }

    /// <summary>
    /// Arguments arrive as row then column but the buffer takes x then y, so they are swapped on
    /// the call.
    /// </summary>
    [ComVisible(false)]
    public Color GetPixel(int row, int column)
    {
        return GetValidatedImageBuffer().GetPixel(column, row);
    }

    /// <summary>
    /// Integer mean of the three channels, truncated; R 255, G 0, B 1 gives 256 / 3 = 85.
    /// </summary>
    public byte GetPixelGrayscale(int row, int column)
    {
        Color color = GetValidatedImageBuffer().GetPixel(column, row);
        return (byte)((color.R + color.G + color.B) / 3);
    }

    public SolmetorPixelFormat PixelFormat
    {
        get { return mPixelFormat; }
    }

    public int Height
    {
        get { return mHeight; }
    }

    public int Width
    {
        get { return mWidth; }
    }

    public SolmetorCellLocation Location
    {
        get { return new SolmetorCellLocation(mCellSheet, mCellRow, mCellCol); }
    }

    public int StartRow
    {
        get { return mImageRegion.Y; }
    }

    public int StartColumn
    {
        get { return mImageRegion.X; }
    }

    public int AcquiredWidth
    {
        get { return mImageRegion.Width; }
    }

    public int AcquiredHeight
    {
        get { return mImageRegion.Height; }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Rectangle CroppedRegion
    {
        get { return mCroppedRegion; }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Rectangle IncomingCroppedRegion
    {
        get { return mIncomingCroppedRegion; }
    }

    [Obsolete]
    public SolmetorImageResolution Resolution
    {
        get { return mResolution; }
    }

    /// <summary>
    /// Integer ratio of cropped width to received width, never below 1. A 1280-wide crop sent as
    /// 640 columns gives 2; before any transfer the incoming width is 0 and the result is 1.
    /// </summary>
    public int ResolutionScale
    {
        get
        {
            if (mIncomingWidth == 0)
            {
                return 1;
            }
            return Math.Max(mCroppedRegion.Width / mIncomingWidth, 1);
        }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorGraphicRegion ClippingRegion
    {
        get { return mClippingRegion; }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorGraphic InputRegion { get; set; }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TelvarenCoordinateOrientation Orientation
    {
        get { return mOrientation; }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int Id
    {
        get { return mID; }
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int AcqSeqNum
    {
        get { return mAcqSeqNum; }
    }

    internal bool ReceivingData
    {
        get { return mState == ImageState.Receiving; }
    }

    internal bool Unitialized
    {
        get { return mState == ImageState.Uninitialized; }
    }

    private bool IsImageComplete
    {
        get { return mState == ImageState.Complete; }
    }

    /// <summary>
    /// Returns true when the caller can stop feeding segments (image disposed, already complete, or
    /// finished by this segment) and false when more are needed or the segment was rejected. The
    /// lock serializes it with Dispose on the same object.
    /// </summary>
    internal unsafe bool NewPacket(ImageConfig cfg, IspReader reader)
    {
        lock (this)
        {
            if (mState == ImageState.Disposed)
            {
                return true;
            }
            if (mState == ImageState.Complete)
            {
                return true;
            }
            // Segments must arrive with consecutive ids starting at 0; any gap or repeat discards
            // the partial image, and only a new InitializeFromFirstPacket restarts reception.
            if (cfg.segmentID != mExpectedSegment)
            {
                ResetReceive();
                return false;
            }
            if (cfg.cellRow != mCellRow || cfg.cellCol != mCellCol || cfg.cellSheet != mCellSheet.Index)
            {
                ResetReceive();
                return false;
            }
            // The expected id stops at 255 when DataFormat is 0 and at 32767 otherwise, and then
            // stays there, so every further segment must carry that capped id.
            int maxSegment = cfg.DataFormat == 0 ? 255 : 32767;
            if (mExpectedSegment < maxSegment)
            {
                mExpectedSegment++;
            }
            // JPEG segments are appended to mJpegBuf at the running byte offset, and nothing is
            // decoded until the last expected segment arrives.
            if (cfg.DataCompression == ImageConfig.Compression.JPEG)
            {
                reader.Read(mJpegBuf, mDestinationRow, cfg.SegmentPixelBytes);
                mDestinationRow += cfg.SegmentPixelBytes;
                mRemainingJpegSegments--;
                if (mRemainingJpegSegments == 0)
                {
                    // Decodes only the filled part of the byte buffer, locks it as 8-bit indexed
                    // and writes width times height bytes from the buffer origin as grayscale.
                    Bitmap jpegBitmap = new Bitmap(new MemoryStream(mJpegBuf, 0, mDestinationRow, false, false));
                    ISolmetorImageBuffer imageBuffer = mBuffer.Get();
                    BitmapData bitmapData = jpegBitmap.LockBits(new Rectangle(0, 0, jpegBitmap.Width, jpegBitmap.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                    imageBuffer.WritePixels(bitmapData.Scan0, SolmetorPixelFormat.Format8bppGrayscale, new Point(0, 0), bitmapData.Width * bitmapData.Height);
                    jpegBitmap.UnlockBits(bitmapData);
                    jpegBitmap.Dispose();
                    ImageComplete();
                    return true;
                }
            }
            else
            {
                // Decremented even while deferred, because only this count decides when the sender
                // has finished.
                mRemainingIncomingRows -= cfg.SegmentRows;
                if (!mDeferredImageComplete)
                {
                    // The product is computed as long so large dimensions cannot wrap. Rows and
                    // byte counts must be non-negative, the bytes must still be in the stream, and
                    // the declared pixels must fit in them; 8 rows of 640 one-byte pixels need at
                    // least 5120 bytes.
                    long segmentBytes = (long)cfg.SegmentRows * cfg.ReceivedImageWidth * cfg.BytesPerPixel;
                    if (cfg.SegmentRows < 0 || cfg.SegmentPixelBytes < 0 || cfg.SegmentPixelBytes > reader.BaseStream.Length - reader.BaseStream.Position || segmentBytes > cfg.SegmentPixelBytes)
                    {
                        throw new InvalidOperationException("Size mismatch in received In-Sight image segment.");
                    }
                    // The reader's stream is cast to MemoryStream and its backing array is pinned
                    // so the raw source pointer stays valid; the position is advanced past the
                    // segment before copying so the reader resumes at the next field.
                    fixed (byte* streamBuffer = ((MemoryStream)reader.BaseStream).GetBuffer())
                    {
                        byte* source = streamBuffer + (int)reader.BaseStream.Position;
                        reader.BaseStream.Position += cfg.SegmentPixelBytes;
                        ITelvarenImageBuffer nativeBuffer = mBuffer.Get().GetNativeStorage() as ITelvarenImageBuffer;
                        // Locks the whole native buffer for writing; the finally block unlocks it
                        // even when a conversion throws.
                        ITelvarenImageData imageData = nativeBuffer.LockBits(new TelvarenRectangle(TelvarenVector2.Empty, nativeBuffer.Size), TelvarenImageLockMode.WriteOnly);
                        try
                        {
                            byte* destination = (byte*)imageData.Scan0.ToPointer();
                            // mHeight - remainingRows is the first unfilled destination row, the
                            // same value as mDestinationRow.
                            int remainingRows = mHeight - mDestinationRow;
                            if (mRescaleWhileReceiving)
                            {
                                int sourceX16 = mSourceX16;
                                int bytesPerPixel;
                                // Byte size of one destination pixel, used to turn the mapped
                                // directions into byte steps.
                                switch (mPixelFormat)
                                {
                                    case SolmetorPixelFormat.Format8bppGrayscale:
                                        bytesPerPixel = 1;
                                        break;
                                    case SolmetorPixelFormat.Format16bppRgb565:
                                        bytesPerPixel = 2;
                                        break;
                                    case SolmetorPixelFormat.Format24bppRgb:
                                        bytesPerPixel = 3;
                                        break;
                                    case SolmetorPixelFormat.Format32bppRgb:
                                        bytesPerPixel = 4;
                                        break;
                                    default:
                                        throw new NotSupportedException("Unsupported Pixel Format: " + cfg.PixelFormat.ToString());
                                }
                                byte* rowStart;
                                int pixelStep;
                                int rowStep;
                                int rowsWritten;
                                // Without reorientation, pixels advance by one pixel's bytes and
                                // rows by the stride, starting at the first unfilled row.
                                if (mReorientationOperation == null || mReorientationOperation.IsEmpty)
                                {
                                    pixelStep = bytesPerPixel;
                                    rowStep = imageData.Stride;
                                    rowStart = destination + (mHeight - remainingRows) * rowStep;
                                }
                                else
                                {
                                    // Unit x and y vectors are mapped through the buffer transform
                                    // and rounded to give byte steps that may be negative or cross
                                    // rows; if x maps to (0, 1), pixelStep equals the stride and
                                    // each row is written down a column.
                                    ITelvarenTransform2DLinear transform = mReorientationOperation.GetBufferTransform(new TelvarenVector2(mWidth, mHeight));
                                    TelvarenVector2 xDirection = ((ITelvarenTransform2D)transform).MapVector((TelvarenVector2F)new TelvarenVector2(1, 0)).Round();
                                    TelvarenVector2 yDirection = ((ITelvarenTransform2D)transform).MapVector((TelvarenVector2F)new TelvarenVector2(0, 1)).Round();
                                    pixelStep = xDirection.X * bytesPerPixel + xDirection.Y * imageData.Stride;
                                    rowStep = yDirection.X * bytesPerPixel + yDirection.Y * imageData.Stride;
                                    TelvarenVector2 startPoint = ((ITelvarenTransform2D)transform).MapPoint(new TelvarenVector2F(0f, (float)(mHeight - remainingRows))).Round();
                                    rowStart = destination + startPoint.X * bytesPerPixel + startPoint.Y * imageData.Stride;
                                }
                                // Chooses a stretch routine for the destination and source format
                                // pair. Source widths are passed in bytes (times 2 or 3 for
                                // multi-byte formats), and SegmentRows - 1 is the last source row
                                // index. sourceX16 is a local copy so each segment restarts at
                                // mSourceX16, while mSourceY16 is passed by reference to carry
                                // vertical progress.
                                if (mPixelFormat == SolmetorPixelFormat.Format16bppRgb565 && cfg.PixelFormat == SolmetorPixelFormat.Format8bppGrayscale)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchGrayToRGB565(source, (short*)rowStart, cfg.ReceivedImageWidth, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format16bppRgb565 && cfg.PixelFormat == SolmetorPixelFormat.Format16bppRgb565)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchRGB565ToRGB565((short*)source, (short*)rowStart, cfg.ReceivedImageWidth * 2, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format16bppRgb565 && cfg.PixelFormat == SolmetorPixelFormat.Format24bppRgb)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchRGB565To24bppRgb((short*)source, rowStart, cfg.ReceivedImageWidth * 3, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format8bppGrayscale && cfg.PixelFormat == SolmetorPixelFormat.Format8bppGrayscale)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchGrayToGray(source, rowStart, cfg.ReceivedImageWidth, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format24bppRgb && cfg.PixelFormat == SolmetorPixelFormat.Format8bppGrayscale)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchGrayTo24bppRgb(source, rowStart, cfg.ReceivedImageWidth, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format24bppRgb && cfg.PixelFormat == SolmetorPixelFormat.Format16bppRgb565)
                                {
                                    rowsWritten = TelvarenNativeMethods.StretchRGB565To24bppRgb((short*)source, rowStart, cfg.ReceivedImageWidth * 2, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else if (mPixelFormat == SolmetorPixelFormat.Format24bppRgb && cfg.PixelFormat == SolmetorPixelFormat.Format24bppRgb)
                                {
                                    rowsWritten = TelvarenNativeMethods.Stretch24bppRgbTo24bppRgb(source, rowStart, cfg.ReceivedImageWidth * 3, pixelStep, rowStep, mWidth, remainingRows, cfg.SegmentRows - 1, mSourceDX16, mSourceDY16, ref sourceX16, ref mSourceY16);
                                }
                                else
                                {
                                    throw new NotSupportedException("Unable to scale " + cfg.PixelFormat.ToString() + " to " + mPixelFormat.ToString() + " while receiving an image.");
                                }
                                // Makes the vertical position relative to the next segment's first
                                // row; a segment of 8 rows subtracts 8 << 16 = 524288.
                                mSourceY16 -= cfg.SegmentRows << 16;
                                mDestinationRow += rowsWritten;
                            }
                            else
                            {
                                // Without stretching, the received width must equal the buffer
                                // width and the segment must fit in the rows still free.
                                if (cfg.SegmentRows > remainingRows || cfg.ReceivedImageWidth != mWidth)
                                {
                                    throw new InvalidOperationException("Size mismatch in received In-Sight image segment.");
                                }
                                destination += (mHeight - remainingRows) * imageData.Stride;
                                // Only these four destination and source pairs are converted on
                                // the fly; any other mismatch throws NotSupportedException.
                                if (mPixelFormat != cfg.PixelFormat)
                                {
                                    if (mPixelFormat == SolmetorPixelFormat.Format16bppRgb565 && cfg.PixelFormat == SolmetorPixelFormat.Format8bppGrayscale)
                                    {
                                        TelvarenNativeMethods.BlitGrayToRGB565(source, (short*)destination, cfg.ReceivedImageWidth, 2, imageData.Stride, mWidth, cfg.SegmentRows);
                                    }
                                    else if (mPixelFormat == SolmetorPixelFormat.Format24bppRgb && cfg.PixelFormat == SolmetorPixelFormat.Format8bppGrayscale)
                                    {
                                        TelvarenNativeMethods.BlitGrayTo24bppRgb(source, destination, cfg.ReceivedImageWidth, 3, imageData.Stride, mWidth, cfg.SegmentRows);
                                    }
                                    else if (mPixelFormat == SolmetorPixelFormat.Format24bppRgb && cfg.PixelFormat == SolmetorPixelFormat.Format16bppRgb565)
                                    {
                                        TelvarenNativeMethods.BlitRGB565To24bppRgb((short*)source, destination, cfg.ReceivedImageWidth * 2, 3, imageData.Stride, mWidth, cfg.SegmentRows);
                                    }
                                    else if (mPixelFormat == SolmetorPixelFormat.Format16bppRgb565 && cfg.PixelFormat == SolmetorPixelFormat.Format24bppRgb)
                                    {
                                        TelvarenNativeMethods.BlitRGB565To24bppRgb((short*)source, destination, cfg.ReceivedImageWidth * 3, 2, imageData.Stride, mWidth, cfg.SegmentRows);
                                    }
                                    else
                                    {
                                        throw new NotSupportedException("Unable to convert " + cfg.PixelFormat.ToString() + " to " + mPixelFormat.ToString() + " while receiving an image.");
                                    }
                                }
                                else
                                {
                                    // Same format: one block copy when buffer rows are unpadded,
                                    // otherwise a row-by-row copy that steps the destination by
                                    // the stride and the source by the packed row size.
                                    int rowBytes = mWidth * cfg.BytesPerPixel;
                                    if (imageData.Stride == rowBytes)
                                    {
                                        TelvarenNativeMethods.CopyMemory(new IntPtr(destination), new IntPtr(source), cfg.SegmentRows * rowBytes);
                                    }
                                    else
                                    {
                                        for (int row = 0; row < cfg.SegmentRows; row++)
                                        {
                                            TelvarenNativeMethods.CopyMemory(new IntPtr(destination), new IntPtr(source), rowBytes);
                                            destination += imageData.Stride;
                                            source += rowBytes;
                                        }
                                    }
                                }
                                mDestinationRow += cfg.SegmentRows;
                            }
                        }
                        finally
                        {
                            ((ITelvarenImageBuffer)mBuffer.Get().GetNativeStorage()).UnlockBits(imageData);
                        }
                    }
                }
                // When the sender has no rows left the image completes. If instead the destination
                // is full, or a segment carried no pixels, completion is deferred. With 480
                // incoming rows in 60-row segments, the eighth segment brings the count to 0 and
                // completes the image.
                if (mRemainingIncomingRows <= 0 || mDestinationRow >= mHeight || cfg.SegmentPixelCount == 0)
                {
                    if (mRemainingIncomingRows <= 0)
                    {
                        mDeferredImageComplete = false;
                        ImageComplete();
                        return true;
                    }
                    mDeferredImageComplete = true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Must precede the first NewPacket of every transfer; any transfer still in progress is
    /// discarded first. The packet's own crop is stored both as the incoming crop and the cropped
    /// region.
    /// </summary>
    internal void InitializeFromFirstPacket(ImageConfig cfg, TelvarenImageConfiguration desiredConfig, SolmetorSheetContext context)
    {
        _lastImageConfiguration = desiredConfig;
        if (mState == ImageState.Receiving)
        {
            ResetReceive();
        }
        mExpectedSegment = 0;
        mIncomingWidth = cfg.ReceivedImageWidth;
        mIncomingHeight = cfg.ReceivedImageHeight;
        mIncomingOrientation = Value2TelvarenOrientation(cfg.ImageOrientation);
        mRemainingIncomingRows = mIncomingHeight;
        mDeferredImageComplete = false;
        Rectangle incomingCrop = new Rectangle(cfg.CroppedImageStartColumn, cfg.CroppedImageStartRow, cfg.CroppedImageWidth, cfg.CroppedImageHeight);
        mResolution = cfg.Resolution;
        mRescaleWhileReceiving = false;
        mPixelFormat = cfg.PixelFormat;
        mCroppedRegion = new Rectangle(cfg.CroppedImageStartColumn, cfg.CroppedImageStartRow, cfg.CroppedImageWidth, cfg.CroppedImageHeight);
        mIncomingCroppedRegion = mCroppedRegion;
        // JPEG transfers keep the incoming size and orientation and count segments instead of
        // rows; the byte buffer is sized at 38000 bytes per expected segment.
        if (cfg.DataCompression == ImageConfig.Compression.JPEG)
        {
            mWidth = mIncomingWidth;
            mHeight = mIncomingHeight;
            mOrientation = mIncomingOrientation;
            mReorientationOperation = null;
            mRemainingIncomingRows = 0;
            mRemainingJpegSegments = cfg.JpegSegmentCount;
            mJpegBuf = new byte[38000 * cfg.JpegSegmentCount];
        }
        else if (!desiredConfig.IsEmpty)
        {
            mWidth = mIncomingWidth;
            mHeight = mIncomingHeight;
            mOrientation = mIncomingOrientation;
            mRescaleWhileReceiving = mWidth != mIncomingWidth || mHeight != mIncomingHeight || incomingCrop != mCroppedRegion;
            if (mOrientation != mIncomingOrientation)
            {
                if (mReorientationOperation == null)
                {
                    mReorientationOperation = TelvarenOrthogonalOperation.ReorientationOperation(mIncomingOrientation, mOrientation);
                }
                else
                {
                    mReorientationOperation.SetToReorient(mIncomingOrientation, mOrientation);
                }
                mRescaleWhileReceiving = true;
            }
            // The stretch routines write only gray, RGB565 or 24-bit RGB, so 32-bit is narrowed to
            // 24-bit and any other format becomes RGB565.
            if (mRescaleWhileReceiving)
            {
                switch (mPixelFormat)
                {
                    case SolmetorPixelFormat.Format32bppRgb:
                        mPixelFormat = SolmetorPixelFormat.Format24bppRgb;
                        break;
                    case SolmetorPixelFormat.Format8bppGrayscale:
                    case SolmetorPixelFormat.Format16bppRgb565:
                    case SolmetorPixelFormat.Format24bppRgb:
                        break;
                    default:
                        mPixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                        break;
                }
                // Source extent covered by the crop, rounded, and its 16.16 step per output pixel.
                // A 640-column source and 640-wide output give a step of 65536; a 320-wide output
                // gives 131072, two source pixels per output pixel. The incoming crop width and
                // height must be nonzero or the division throws.
                int sourceWidth = (mIncomingWidth * mCroppedRegion.Width + incomingCrop.Width / 2) / incomingCrop.Width;
                // Offset between the two crop origins, converted to output pixels and then to a
                // 16.16 source position; a non-positive crop size yields no offset.
                float sourceOffsetX = mCroppedRegion.Width <= 0 ? 0f : (float)(mCroppedRegion.X - incomingCrop.X) * (float)mWidth / mCroppedRegion.Width;
                mSourceDX16 = (sourceWidth << 16) / mWidth;
                mSourceX16 = (int)(sourceOffsetX * mSourceDX16);
                int sourceHeight = (mIncomingHeight * mCroppedRegion.Height + incomingCrop.Height / 2) / incomingCrop.Height;
                float sourceOffsetY = mCroppedRegion.Height <= 0 ? 0f : (float)(mCroppedRegion.Y - incomingCrop.Y) * (float)mHeight / mCroppedRegion.Height;
                mSourceDY16 = (sourceHeight << 16) / mHeight;
                mSourceY16 = (int)(sourceOffsetY * mSourceDY16);
            }
        }
        else
        {
            mWidth = mIncomingWidth;
            mHeight = mIncomingHeight;
            mOrientation = mIncomingOrientation;
            mReorientationOperation = null;
        }
        mCellRow = cfg.cellRow;
        mCellCol = cfg.cellCol;
        // The sheet is resolved through the context from the packet's sheet index, and NewPacket
        // later compares that index with each segment's.
        mCellSheet = context.GetSheetFor(cfg.cellSheet);
        mImageRegion = new Rectangle(cfg.AcquiredImageStartColumn, cfg.AcquiredImageStartRow, cfg.AcquiredImageWidth, cfg.AcquiredImageHeight);
        mClippingRegion = cfg.GetClippingRegion(context);
        mID = cfg.id;
        mAcqSeqNum = cfg.acqSeqNum;
        // Built only after the format, size and reorientation are final, so a sideways
        // reorientation gets a transposed buffer.
        ConstructBuffer(mPixelFormat);
        mState = ImageState.Receiving;
    }

    /// <summary>
    /// Frees the JPEG bytes and the format backup, which are only needed while receiving or
    /// converting.
    /// </summary>
    private void ImageComplete()
    {
        mState = ImageState.Complete;
        mJpegBuf = null;
        mOriginalBuffer.Set((ISolmetorImageBuffer)null);
    }

    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ISolmetorImageBuffer Buffer
    {
        get { return mBuffer.Get(); }
    }

    /// <summary>
    /// Does nothing when the buffer already has the format; otherwise swaps in a converted copy.
    /// mPixelFormat is not updated, so PixelFormat keeps reporting the original value.
    /// </summary>
    public void ChangePixelFormat(SolmetorPixelFormat format)
    {
        if (mBuffer.Get().PixelFormat == format)
        {
            return;
        }
        ISolmetorImageBuffer converted = SolmetorImageBuffer.Copy(mBuffer.Get(), format);
        mBuffer.Set(converted);
    }

    /// <summary>
    /// The first call saves the current buffer, and every later call converts from that saved
    /// buffer rather than the last conversion; 24-bit to gray and back to 24-bit therefore starts
    /// each time from the 24-bit data.
    /// </summary>
    public void ChangePixelFormatAndBackup(SolmetorPixelFormat format)
    {
        ISolmetorImageBuffer original = mOriginalBuffer.Get();
        if (original == null)
        {
            original = mBuffer.Get();
            mOriginalBuffer.Set(original);
        }
        mBuffer.Set(SolmetorImageBuffer.Copy(original, format));
    }

    /// <summary>
    /// Drops the partial buffer and counters, so accessors throw until the next transfer completes.
    /// </summary>
    private void ResetReceive()
    {
        mState = ImageState.Uninitialized;
        mExpectedSegment = 0;
        mRemainingJpegSegments = 0;
        mDestinationRow = 0;
        mBuffer.Set((ISolmetorImageBuffer)null);
        mJpegBuf = null;
    }

    /// <summary>
    /// A sideways reorientation swaps the dimensions, so 640 by 480 is allocated as 480 by 640.
    /// </summary>
    private void ConstructBuffer(SolmetorPixelFormat imgType)
    {
        Size size = mReorientationOperation == null || !mReorientationOperation.IsSideways ? new Size(mWidth, mHeight) : new Size(mHeight, mWidth);
        ISolmetorImageBuffer buffer = SolmetorImageBuffer.CreateNew(size, imgType);
        mBuffer.Set(buffer);
    }

    /// <summary>
    /// Values 25 to 31 map to seven orientations; any other value, including 0, yields TopLeft.
    /// </summary>
    private static TelvarenCoordinateOrientation Value2TelvarenOrientation(int orientationValue)
    {
        switch (orientationValue)
        {
            case 25:
                return TelvarenCoordinateOrientation.TopRight;
            case 26:
                return TelvarenCoordinateOrientation.BottomRight;
            case 27:
                return TelvarenCoordinateOrientation.BottomLeft;
            case 28:
                return TelvarenCoordinateOrientation.LeftTop;
            case 29:
                return TelvarenCoordinateOrientation.RightTop;
            case 30:
                return TelvarenCoordinateOrientation.RightBottom;
            case 31:
                return TelvarenCoordinateOrientation.LeftBottom;
            default:
                return TelvarenCoordinateOrientation.TopLeft;
        }
    }

    /// <summary>
    /// Checks for a buffer before checking the state, so an image reset mid-transfer reports the
    /// null buffer.
    /// </summary>
    private ISolmetorImageBuffer GetValidatedImageBuffer()
    {
        ISolmetorImageBuffer buffer = Buffer;
        if (buffer == null)
        {
            throw new SolmetorIncompleteImageException("Image buffer is null.");
        }
        if (!IsImageComplete)
        {
            throw new SolmetorIncompleteImageException(string.Format("Image is not complete, state is {0}", mState.ToString()));
        }
        return buffer;
    }

    /// <summary>
    /// Runs under the same lock as NewPacket, so a segment being written finishes before the
    /// buffers are dropped, and later segments see Disposed and return true.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            lock (this)
            {
                mState = ImageState.Disposed;
                mJpegBuf = null;
                mBuffer.Set((ISolmetorImageBuffer)null);
                mOriginalBuffer.Set((ISolmetorImageBuffer)null);
            }
        }
    }

    /// <summary>
    /// Only the reference-count service is supported; each request gets a new wrapper around this
    /// image, and any other type yields null.
    /// </summary>
    object IServiceProvider.GetService(Type serviceType)
    {
        if (serviceType == typeof(ITelvarenReferenceCount))
        {
            return new ReferenceCounter(this);
        }
        return null;
    }

    /// <summary>
    /// Forwards both calls to the owning image, so reference counts taken through the wrapper and
    /// directly share one counter.
    /// </summary>
    private class ReferenceCounter : ITelvarenReferenceCount, IDisposable
    {
        private readonly SolmetorImage _obj;

        public ReferenceCounter(SolmetorImage obj)
        {
            _obj = obj;
        }

        public int AddReference()
        {
            return _obj.AddReference();
        }

        public void Dispose()
        {
            _obj.Dispose();
        }
    }

    /// <summary>
    /// Uninitialized becomes Receiving in InitializeFromFirstPacket, Receiving becomes Complete in
    /// ImageComplete or falls back to Uninitialized in ResetReceive, and Disposed is final.
    /// </summary>
    private enum ImageState
    {
        Uninitialized = 0,
        Receiving = 1,
        Complete = 2,
        Disposed = 3,
    }
}
