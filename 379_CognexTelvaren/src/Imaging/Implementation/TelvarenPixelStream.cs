using System;
using System.IO;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.Imaging.Implementation
{
/// <summary>
/// A stream wrapper for the pixels of a TelvarenImageBuffer.
/// </summary>
/// <remarks>
/// This class defines a concrete Stream class that
/// performs both direct and indirect memory transfers through a wrapper
/// on the Stream interface. This stream is not thread safe.  Only use such
/// a wrapper on a per-thread basis.
/// </remarks>
internal abstract class TelvarenPixelStream: Stream, ITelvarenDirectMemoryStream
  {
  /// <summary>
  /// Initialize TelvarenPixelStream for the given region of an image with the given
  /// ImageLockMode.
  /// </summary>
  public TelvarenPixelStream (TelvarenPixelFormat pixelFormat,
                         TelvarenRectangleF bounds,
                         TelvarenImageLockMode lockMode)
    {
    _lockMode = lockMode;

    // The bounds are truncated to integers. Length equals width times height times bytes per
    // pixel. For example, a 10x4 region at 3 bytes per pixel gives 120 bytes.
    _startX = (int) bounds.X;
    _startY = (int) bounds.Y;
    _sizeX = (int) bounds.SizeX;
    _sizeY = (int) bounds.SizeY;
    // Integer division means a pixel format under 8 bits gives 0. TransferPixels then divides by
    // zero.
    _bytesPerPixel = TelvarenImage.BitsPerPixel (pixelFormat) / 8;
    _bytesPerRow = _bytesPerPixel * _sizeX;
    _length = _sizeX * _sizeY * _bytesPerPixel;
    }

  /// <summary>
  /// Destructor for class ImageStream.
  /// </summary>
  ~TelvarenPixelStream()
    {
    Dispose (false);
    }

  /// <summary>
  /// Used from both public and private destructors to clean up TelvarenPixelStream.
  /// </summary>
  protected override void Dispose (bool disposing)
    {
    // After disposal, CanRead, CanWrite and CanSeek all report false, and transfers throw.
    _isDisposed = true;
    base.Dispose (disposing);
    if (disposing)
      GC.SuppressFinalize (this);
    }

  protected int StartX { get { return _startX; } }
  protected int StartY { get { return _startY; } }
  protected int SizeX { get { return _sizeX; } }
  protected int SizeY { get { return _sizeY; } }
  protected int BytesPerPixel { get { return _bytesPerPixel; } }
  protected int BytesPerRow { get { return _bytesPerRow; } }
  protected bool IsDisposed { get { return _isDisposed; } }

  /// <summary>
  /// Gets a bool stating whether the ImageStream supports reading.
  /// </summary>
  public override bool CanRead
    {
    get 
      {
      return !IsDisposed  &&  
             (_lockMode == TelvarenImageLockMode.ReadOnly || 
              _lockMode == TelvarenImageLockMode.ReadWrite);
      }
    }

  /// <summary>
  /// Gets a bool stating whether the ImageStream supports seeking.
  /// </summary>
  /// <remarks>
  /// This property is true unless the stream is disposed.
  /// </remarks>
  public override bool CanSeek
    {
    get { return !IsDisposed; }
    }

  /// <summary>
  /// Gets a bool stating whether the ImageStream supports writing.
  /// </summary>
  public override bool CanWrite
    {
    get 
      {
      return !IsDisposed  &&  
             (_lockMode == TelvarenImageLockMode.WriteOnly || 
              _lockMode == TelvarenImageLockMode.ReadWrite);
      }
    }

  /// <summary>
  /// Flush any buffered data.
  /// </summary>
  /// <remarks>
  /// This stream implementation never buffers data and thus can never have
  /// any buffered data to flush.  This method exists to overide the base class 
  /// implementation which defaults throws an exception.
  /// </remarks>
  public override void Flush() { }

  /// <summary>
  /// Gets the length of an image stream in bytes.
  /// </summary>
  /// <remarks>
  /// This property gets the number of bytes in the image portion of an image 
  /// stream.
  /// </remarks>
  public override long Length
    {
    get 
      { 
      return _length;
      }
    }

  /// <summary>
  /// Sets and reads the stream position from the beginning of the stream.
  /// </summary>
  /// <exception cref="ArgumentException">
  /// Position is set to less than zero.
  /// </exception>
  public override long Position 
    {  
    get 
      { 
      return _position;
      }

    set 
      {  
      if (value < 0)
        throw new ArgumentException();

      // The position is not checked against Length, and values past the int range are truncated by
      // the cast.
      _position = (int) value;
      }
    }

  /// <summary>
  /// Reads a sequence of bytes from the current Stream and advances the 
  /// position within the Stream by the number of bytes read.
  /// </summary>
  /// <param name="buffer">
  /// An array of bytes. When this method returns, the buffer contains the 
  /// specified byte array with the values between offset and 
  /// (offset + count - 1) replaced by the bytes read from the current source.</param>
  /// <param name="offset"> 
  /// The zero-based byte offset in buffer at which to begin storing the data 
  /// read from the current stream.
  /// </param>
  /// <param name="count">
  /// The maximum number of bytes to be read from the current stream.
  /// </param>
  /// <returns>
  /// The total number of would-be bytes read into the buffer. 
  /// This is less than count only at the end of the stream.
  /// </returns>
  public override int Read (byte[] buffer, int offset, int count)
    {
    // The count is limited to the bytes left before Length, so 0 is returned at the end.
    int remaining = _length - _position;
    if (remaining <= 0)
      return 0;
    if (count > remaining)
      count = remaining;
    TransferPixels (buffer, offset, count, false);
    return count;
    }

  /// <summary>
  /// Sets the position within the current stream given an offset and origin.
  /// </summary>
  /// <param name="offset">
  /// A byte offset relative to the origin parameter.
  /// </param>
  /// <param name="origin">
  /// A value of type SeekOrigin indicating the reference point used to obtain 
  /// the new position.  If this value is Begin the stream position is offset by
  /// bytes from the beginning of the stream.  If this value is Current the 
  /// stream position is offset by offset bytes from the current position. If
  /// this value is End the stream position is offset by the bytes from the end
  /// of the stream.
  /// </param>
  /// <returns>
  /// The new position within the current stream.  
  /// </returns>
  public override long Seek (long offset, SeekOrigin origin)
    {
    switch (origin)
      {
      case SeekOrigin.Begin: Position = offset; break;
      case SeekOrigin.Current: Position = Position + offset; break;
      // End is measured from the end, so Seek(0, End) lands on Length.
      case SeekOrigin.End: Position = Length + offset; break;
      }
    return Position;
    }
  
  /// <summary>
  /// Sets the length of the current stream.
  /// </summary>
  /// <exception cref="NotSupportedException">
  /// SetLength is accessed
  /// </exception>
  public override void SetLength (long value)
    {
    throw new NotSupportedException();
    }
  
  /// <summary>
  /// Writes a block of bytes to the current stream using data read from a buffer.
  /// </summary>
  /// <param name="buffer">
  /// The buffer to write data from.
  /// </param>
  /// <param name="offset">
  /// The offset fro in buffer to write from.
  /// </param>
  /// <param name="count">
  /// The maximum number of bytes to write.
  /// </param>
  public override void Write (byte[] buffer, int offset, int count)
    {
    TransferPixels (buffer, offset, count, true);
    }

  /// <summary>
  /// Reads a block of bytes from the current stream into a buffer.
  /// </summary>
  /// <param name="buffer">
  /// The buffer to read into.
  /// </param>
  /// <param name="count">
  /// The number of bytes to read.
  /// </param>
  /// <returns>
  /// The number of bytes read, always equal to count.
  /// </returns>
  public int Read (IntPtr buffer, int count)
    {
    TransferPixels (buffer, count, false);
    return count;
    }
  
  /// <summary>
  /// Writes a block of bytes to the current stream using data read from a buffer.
  /// </summary>
  /// <param name="buffer">
  /// The buffer to write from.
  /// </param>
  /// <param name="count">
  /// The maximum number of bytes to write.
  /// </param>
  public void Write (IntPtr buffer, int count)
    {
    TransferPixels (buffer, count, true);
    }

  /// <summary>
  /// Requires offset + count to be no greater than buffer.Length. The fixed pointer pins the array
  /// only for the length of this call.
  /// </summary>
  private unsafe void TransferPixels (byte[] buffer, int offset, int count, 
                                      bool write)
    {
    // Check that the buffer is not null.
    if (buffer == null)
      throw new ArgumentNullException("buffer");
    
    // Check that the region defined by offset and count is inside buffer.
    if (offset + count > buffer.Length)
      throw new ArgumentException ("Invalid offset and count " + 
                                   "for streaming pixels.");
    
    // The whole array is pinned, so offset may equal buffer.Length when count is 0.
    fixed (byte* pBuf = buffer)
      TransferPixels (new IntPtr ((void*) (pBuf + offset)), count, write);
    }

  private unsafe void TransferPixels (IntPtr buffer, int count, bool write)
    {
    if (IsDisposed)
      throw new ObjectDisposedException (this.ToString());

    if (write && ! CanWrite  || ! write && ! CanRead)
      throw new NotSupportedException();

    // count must be a multiple of the pixel size. The position is assumed to stay pixel aligned,
    // so the byte-array paths keep it aligned.
    if (count % BytesPerPixel != 0)
      {
      throw new ArgumentException ("Cannot stream fractional pixels " + 
                                   "to/from an image buffer");
      }
    
    // pixelCount is the number of pixels to transfer.
    int pixelCount = count / BytesPerPixel;
    byte* pBuffer = (byte*) buffer.ToPointer();
    
    // row and xOffset locate the current position within the region.
    int row = _position / BytesPerRow;
    int xOffset = (_position % BytesPerRow) / BytesPerPixel;
    
    // Handle the reminder of the first row of pixels.
    if (xOffset > 0)
      {
      int xCount = System.Math.Min (pixelCount, SizeX - xOffset);
      int byteCount = xCount * BytesPerPixel;
      TransferPixels (StartX + xOffset, StartY + row, xCount, 1, 
                      new IntPtr ((void*) pBuffer), write);
      // The position advances after each piece, so an exception in a later piece leaves the
      // earlier bytes counted.
      _position += byteCount;
      pixelCount -= xCount;
      if (pixelCount == 0)
        return;
      pBuffer += byteCount;
      xOffset = 0;
      row += 1;
      }
    
    // Handle the middle full rows of pixels.
    int rowCount = pixelCount / SizeX;
    if (rowCount > 0)
      {
      int pixelsInRow = rowCount * SizeX;
      int bytesInRow = pixelsInRow * BytesPerPixel;
      TransferPixels (StartX, StartY + row, SizeX, rowCount, 
                      new IntPtr ((void*) pBuffer), write);
      _position += bytesInRow;
      pixelCount -= pixelsInRow;
      if (pixelCount == 0)
        return;
      pBuffer += bytesInRow;
      row += rowCount;
      }
    
    // Handle the final row of pixels.
    if (pixelCount > 0)
      {
      TransferPixels (StartX, StartY + row, pixelCount, 1, 
                      new IntPtr ((void*) pBuffer), write);
      _position += pixelCount * BytesPerPixel;
      }
    }

  protected abstract void TransferPixels (int x, int y, int xSize, int ySize, 
                                          IntPtr data, bool write);

  readonly TelvarenImageLockMode _lockMode;
  readonly int _startX;
  readonly int _startY;
  readonly int _sizeX;
  readonly int _sizeY;
  readonly int _bytesPerPixel;
  readonly int _bytesPerRow;
  
  int _position;
  readonly int _length;
  bool _isDisposed;
  }
}
