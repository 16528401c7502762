/*
 * Represents one of the eight orientations reachable by quarter turns plus an optional mirror,
 * stored as a flip flag and a rotation count kept in 0..3. The count and flag can be set directly,
 * derived from a pair of coordinate orientations by SetToReorient, or read back from a linear
 * transform by InferOperation. GetTransform and GetBufferTransform turn the operation into a
 * transform about a point or about a buffer's center. ReorientImage uses the buffer transform to
 * find where the first source pixel lands and how one-pixel steps map, then copies pixels into a
 * new buffer whose size is swapped for odd turns. Reorient relabels a coordinate orientation in
 * the same way, so the new image's orientation matches its pixels.
 */
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Imaging.Implementation
{
public class TelvarenOrthogonalOperation : ITelvarenOrthogonalOperation
  {
  public TelvarenOrthogonalOperation ()
    {
    _flip = false;
    _rotates = 0;
    }

  public TelvarenOrthogonalOperation (bool flip, int rotates)
    {
    _flip = flip;
    // The mask keeps the low two bits, so any int becomes a count 0..3 of quarter turns; 5 becomes
    // 1, and -1 becomes 3 in two's complement.
    _rotates = (int) (rotates & 0x03);
    }

  public TelvarenOrthogonalOperation (ITelvarenOrthogonalOperation other)
    {
    _flip = other.Flip;
    _rotates = other.Rotates;
    }

  public static TelvarenOrthogonalOperation Empty
    {
    // A new instance is built on each read, so changing the returned object never alters what
    // later reads of Empty give.
    get { return new TelvarenOrthogonalOperation(); }
    }

  public bool Flip
    {
    get { return _flip; }
    set { _flip = value; }
    }

  public int RotationAngle
    {
    get { return (int) (_rotates * 90); }
    // Integer division truncates before the setter masks: 270 gives 3, 450 gives 5 and then 1, 100
    // gives 1, and -90 gives -1 and then 3.
    set { Rotates = value / 90; }
    }

  public int Rotates
    {
    get { return _rotates; }
    set { _rotates = (int) (value & 0x03); }
    }

  public bool IsEmpty
    {
    // Identity only when there is no turn and no mirror; ReorientImage uses this to return its
    // input untouched.
    get { return Rotates == 0 && ! Flip; }
    }

  public bool IsSideways
    {
    // An odd number of quarter turns swaps width and height, which GetBufferTransform and
    // ReorientImage rely on to size the destination.
    get { return (Rotates & 1) > 0; }
    }

  public ITelvarenTransform2DLinear GetTransform()
    {
    // With the zero vector as the fixed point, the flip and the turns act about the origin.
    return GetTransform (TelvarenVector2F.Empty);
    }
  
  public ITelvarenTransform2DLinear GetTransform (TelvarenVector2F pt)
    {
    // Starts from the default-constructed transform and combines each step onto what has been
    // built so far.
    ITelvarenTransform2D servant = new TelvarenTransform2DLinear();
    // Each offset below is chosen so that pt maps onto itself; for the flip, y goes to 2*pt.Y - y,
    // so the row at pt.Y stays put.
    if (Flip)
      servant = new TelvarenTransform2DLinear
                (new TelvarenVector2F (0, 2 * pt.Y),   1, -1).Combine (servant);

    // For rotation 2 with pt (3,5), the diagonal -1 entries and offset (6,10) send (3,5) to (3,5)
    // and (4,5) to (2,5); cases 1 and 3 use the same idea with the axes swapped. Rotates 0 adds no
    // turn.
    switch ((int) Rotates)
      {
      case 1: 
        servant = new TelvarenTransform2DLinear
                  (0, -1, 1, 0,   new TelvarenVector2F (pt.X - pt.Y, pt.X + pt.Y))
                  .Combine (servant);
        break;
      case 2: 
        servant = new TelvarenTransform2DLinear
                  (-1, 0, 0, -1,  new TelvarenVector2F (2 * pt.X, 2 * pt.Y))
                  .Combine (servant);
        break;
      case 3: 
        servant = new TelvarenTransform2DLinear 
                  (0, 1, -1, 0,   new TelvarenVector2F (pt.Y + pt.X, pt.Y - pt.X))
                  .Combine (servant);
        break;
      default: break;
      }

    return servant as ITelvarenTransform2DLinear;
    }
  
  public ITelvarenTransform2DLinear GetBufferTransform (TelvarenVector2 size)
    {
    // c is the center in pixel-index terms; for a 640 by 480 buffer it is (319.5, 239.5), so the
    // first and last index on each axis lie the same distance from it.
    TelvarenVector2F c = new TelvarenVector2F (0.5f * (size.X - 1), 0.5f * (size.Y - 1));

    // Without a swap the buffer maps onto itself about c: for rotation 2 that 640 by 480 buffer
    // sends pixel (0,0) to (639,479).
    if (! IsSideways)
      return GetTransform (c);

    // Get the transform relative to the old corner
    ITelvarenTransform2DLinear xform = new TelvarenTransform2DLinear (c * -1f, 1, 1);
    // The operation is applied about the origin after c has been moved there, because a sideways
    // result cannot share the old center.
    xform = GetTransform() .Combine (xform) as ITelvarenTransform2DLinear;

    // and transform relative to the new corner
    c = new TelvarenVector2F (c.Y, c.X);
    // The swapped center, (239.5, 319.5) in the example, is the center of the transposed buffer,
    // so the result lands on indices inside it.
    xform = new TelvarenTransform2DLinear (c, 1, 1) .Combine (xform)
             as ITelvarenTransform2DLinear;

    return xform;
    }

  /// <summary>
  /// The quarter-turn index is 0 for MinX, 1 for MinX transposed, 2 for MaxX and 3 for MaxX
  /// transposed. The starting index is subtracted from the ending index. The uint can wrap below
  /// zero, but the Rotates setter masks it to 0..3.
  /// </summary>
  /// <summary>
  /// The upright orientation (origin top left, x right, y down) under its other names, the
  /// enumeration's default value among them, is MinXMinY.
  /// </summary>
  private static TelvarenCoordinateOrientation Upright (TelvarenCoordinateOrientation orientation)
    {
    // Names outside the alias list pass through unchanged, so unknown values reach the default
    // cases in SetToReorient and raise ArgumentException there.
    switch (orientation)
      {
      case TelvarenCoordinateOrientation.XRightYDown:
      case TelvarenCoordinateOrientation.Normal:
      case TelvarenCoordinateOrientation.UpRight:
      case TelvarenCoordinateOrientation.TopLeft:
      case TelvarenCoordinateOrientation.OriginAtTopLeft:
      case TelvarenCoordinateOrientation.YDown:
      case TelvarenCoordinateOrientation.Default:
        return TelvarenCoordinateOrientation.MinXMinY;
      default:
        return orientation;
      }
    }

  public void SetToReorient (TelvarenCoordinateOrientation starting,
                             TelvarenCoordinateOrientation ending)
    {
    starting = Upright(starting);
    ending = Upright(ending);
    // Helpful to think just in terms of rotations.
    uint endingRotation;
    // Two orientations that differ only in the y direction share an index, since the y direction
    // is settled by the mirror test below.
    switch (ending)
      {
      case TelvarenCoordinateOrientation.MinXMinY:
      case TelvarenCoordinateOrientation.MinXMaxY: 
        endingRotation = 0;
        break;

      case TelvarenCoordinateOrientation.MinXMinYTransposed:
      case TelvarenCoordinateOrientation.MinXMaxYTransposed: 
        endingRotation = 1;
        break;

      case TelvarenCoordinateOrientation.MaxXMinY:
      case TelvarenCoordinateOrientation.MaxXMaxY: 
        endingRotation = 2;
        break;

      case TelvarenCoordinateOrientation.MaxXMinYTransposed:
      case TelvarenCoordinateOrientation.MaxXMaxYTransposed: 
        endingRotation = 3;
        break;

      default: throw new System.ArgumentException ("ending");
      }

    // Can think of starting as subtracting a rotation.
    bool startingMirrored; 
    // Example of the wrap: ending MinXMinY with starting MaxXMinYTransposed gives 0 - 3 as a uint;
    // the final int cast gives -3, and the Rotates mask leaves 1.
    switch (starting)
      {
      case TelvarenCoordinateOrientation.MinXMinY:
      case TelvarenCoordinateOrientation.MinXMaxY:
        startingMirrored = false;
        break;

      case TelvarenCoordinateOrientation.MinXMinYTransposed:
      case TelvarenCoordinateOrientation.MinXMaxYTransposed: 
        endingRotation -= 1;
        startingMirrored = true;
        break;

      case TelvarenCoordinateOrientation.MaxXMinY:
      case TelvarenCoordinateOrientation.MaxXMaxY: 
        endingRotation -= 2;
        startingMirrored = false;
        break;

      case TelvarenCoordinateOrientation.MaxXMinYTransposed:
      case TelvarenCoordinateOrientation.MaxXMaxYTransposed: 
        endingRotation -= 3;
        startingMirrored = true;
        break;

      default: throw new System.ArgumentException ("starting");
      }

    // Mirror is true iff it is transposed in only one of the two coordinates.
    bool mirrored;
    // Four of the eight orientations are on the mirrored list; the starting switch below toggles
    // the flag, so the result is mirrored when exactly one side is on that list.
    switch (ending)
      {
      case TelvarenCoordinateOrientation.MinXMaxY:
      case TelvarenCoordinateOrientation.MaxXMinY:
      case TelvarenCoordinateOrientation.MinXMinYTransposed:
      case TelvarenCoordinateOrientation.MaxXMaxYTransposed:
        mirrored = true;
        break;

      default:
        mirrored = false;
        break;
      }

    // Example: MinXMinYTransposed to MinXMinY gives index 0 - 1, masked to 3, and only the
    // starting side is on the mirrored list, so the result is Rotates 3 with Flip set.
    switch (starting)
      {
      case TelvarenCoordinateOrientation.MinXMaxY:
      case TelvarenCoordinateOrientation.MaxXMinY:
      case TelvarenCoordinateOrientation.MinXMinYTransposed:
      case TelvarenCoordinateOrientation.MaxXMaxYTransposed:
        mirrored = ! mirrored; 
        break;
      }

    // The flip acts first and changes only the y direction, so the rotation
    // count follows from the x directions alone.

    Rotates = (int) endingRotation;
    Flip = mirrored;
    }

  public static bool operator == (TelvarenOrthogonalOperation a,
                                  TelvarenOrthogonalOperation b)
    {
    // Casting to object compares references, which keeps these null checks from calling this
    // operator again. Two nulls are equal; null and a non-null instance are not.
    if (((object) a) == null)
      return ((object) b) == null;

    if (((object) b) == null)
      return false;

    return a.Rotates == b.Rotates  &&  a.Flip == b.Flip;
    }

  public static bool operator != (TelvarenOrthogonalOperation a, 
                                  TelvarenOrthogonalOperation b)
    {
    return (! (a == b));
    }

  public override bool Equals (object obj)
    {
    // Objects that are neither this class nor derived from it, including other implementations of
    // the interface, compare unequal.
    return obj is TelvarenOrthogonalOperation  &&
           ((TelvarenOrthogonalOperation) obj) == this;
    }

  public override int GetHashCode()
    {
    // Rotates is 0..3, so adding 4 for the flip gives a distinct value 0..7 for each of the eight
    // states that == tells apart.
    return Rotates + (Flip ? 4 : 0);
    }

  public override string ToString()
    {
    // Produces text such as Flip and Rotate 270 deg CW, or Rotate 0 deg CW for the identity.
    return (Flip ? "Flip and " : "") + "Rotate " + 
            RotationAngle.ToString() + " deg CW";
    }

  public static TelvarenOrthogonalOperation ReorientationOperation
                                         (TelvarenCoordinateOrientation starting,
                                          TelvarenCoordinateOrientation ending)
    {
    TelvarenOrthogonalOperation op = new TelvarenOrthogonalOperation();
    op.SetToReorient (starting, ending);
    return op;
    }

  public static TelvarenOrthogonalOperation InferOperation 
                                         (ITelvarenTransform2DLinear xform)
    {
    // A null transform yields the identity operation rather than an exception.
    if ((object) xform == null)
      return new TelvarenOrthogonalOperation();

    // Directions the unit axes take under the transform
    TelvarenVector2F xAxis = xform.MapVector (new TelvarenVector2F (1, 0)).Normalize();
    // Only MapVector is used, so any translation in the transform plays no part; normalizing
    // leaves just the direction.
    TelvarenVector2F yAxis = xform.MapVector (new TelvarenVector2F (0, 1)).Normalize();

    // The tests run in the order +x, +y, -x, and anything left over counts as 3. A unit vector at
    // exactly 45 degrees has both components above 0.7, so the first matching test wins.
    int rotates = xAxis.X > 0.7 ? 0 
                : xAxis.Y > 0.7 ? 1 
                : xAxis.X < -0.7 ? 2 
                : 3;

    // Flipped when the y axis does not follow the x axis clockwise
    bool flip;
    // Example: an x axis mapped to (0,2) and a y axis mapped to (3,0) normalize to (0,1) and
    // (1,0), giving rotation 1, and yAxis.X > 0 sets the flip.
    switch (rotates)
      {
      case 0: flip = yAxis.Y < 0; break;
      case 1: flip = yAxis.X > 0; break;
      case 2: flip = yAxis.Y > 0; break;
      case 3: flip = yAxis.X < 0; break;
      default: flip = false; break;
      }

    return new TelvarenOrthogonalOperation (flip, rotates);
    }

  public void Clear()
    {
    // Resets to the identity, the same state the default constructor gives.
    _flip = false;
    _rotates = 0;
    }

  public TelvarenCoordinateOrientation Reorient (TelvarenCoordinateOrientation starting)
    {
    int xDir, yDir;
    // Each direction is a quarter-turn index 0..3, and in every case here xDir and yDir differ by
    // an odd amount.
    switch (starting)
      {
      case TelvarenCoordinateOrientation.MinXMinY: xDir = 0; yDir = 1; break;
      case TelvarenCoordinateOrientation.MinXMaxY: xDir = 0; yDir = 3; break;
      case TelvarenCoordinateOrientation.MinXMaxYTransposed: 
        xDir = 1; yDir = 2; break;
      case TelvarenCoordinateOrientation.MinXMinYTransposed: 
        xDir = 1; yDir = 0; break;
      case TelvarenCoordinateOrientation.MaxXMaxY: xDir = 2; yDir = 3; break;
      case TelvarenCoordinateOrientation.MaxXMinY: xDir = 2; yDir = 1; break;
      case TelvarenCoordinateOrientation.MaxXMinYTransposed: 
        xDir = 3; yDir = 0; break;
      case TelvarenCoordinateOrientation.MaxXMaxYTransposed: 
        xDir = 3; yDir = 2; break;
      default:
        throw new System.ArgumentException ("starting");
      }

    // Flip of old coordinate system flips ending y direction
    if (Flip)
      yDir += 2;

    // Then add rotations to get to effective direction in image diplay.
    xDir = xDir + Rotates;
    yDir = yDir + Rotates;

    // If our direction combo isn't on our list, we've forgotten something!
    switch ((xDir % 4) * 16 + (yDir % 4))
      {
      // The key is xDir%4 times 16 plus yDir%4. Adding 2 to yDir, or the same count to both, keeps
      // their difference odd, and these eight cases are exactly the eight odd-difference pairs, so
      // the default is not reached from a valid start. Example: MinXMinY (0,1) under Rotates 1
      // without flip becomes (1,2), key 18, MinXMaxYTransposed.
      case  1: return TelvarenCoordinateOrientation.MinXMinY;
      case  3: return TelvarenCoordinateOrientation.MinXMaxY;
      case 18: return TelvarenCoordinateOrientation.MinXMaxYTransposed;
      case 16: return TelvarenCoordinateOrientation.MinXMinYTransposed;
      case 35: return TelvarenCoordinateOrientation.MaxXMaxY;
      case 33: return TelvarenCoordinateOrientation.MaxXMinY;
      case 48: return TelvarenCoordinateOrientation.MaxXMinYTransposed;
      case 50: return TelvarenCoordinateOrientation.MaxXMaxYTransposed;
      default: throw new System.InvalidOperationException
                                           ("Should not happen");
      }
    }

  public ITelvarenImage ReorientImage (ITelvarenImage srcImage)
    {
    // Fast return for noop or null image 
    if (IsEmpty || (object) srcImage == null)
      return srcImage;

    // Fast return if image is zero size
    TelvarenVector2 bufferSize = srcImage.BufferBounds.Size;
    // A buffer with zero width or height has no pixels to copy, so it is returned as is.
    if (bufferSize.X * bufferSize.Y == 0)
      return srcImage;

    // Make sure our buffer is really a CPU accessible buffer
    TelvarenPixelFormat pixelFormat = srcImage.Buffer.PixelFormat;
    ITelvarenImage srcDevImg = TelvarenImage.GetDeviceImage (srcImage, false, pixelFormat);
    // GetDeviceImage may return the same image or a different one; ownsDevImg records the second
    // case so that copy is disposed once the pixels have been read.
    bool ownsDevImg = (srcDevImg != srcImage);
    if (srcDevImg != srcImage)
      srcImage.Dispose(); 
    srcImage = srcDevImg;

    // Source:
    TelvarenRectangleF srcRect = new TelvarenRectangleF (TelvarenVector2F.Empty,
                                               (TelvarenVector2F) bufferSize);
    ITelvarenImageBuffer srcBuf = srcImage.Buffer;

    // Destination
    TelvarenVector2 destBufferSize = IsSideways
                                ? new TelvarenVector2 (bufferSize.Y, bufferSize.X)
                                : bufferSize;
    TelvarenRectangle destRect = new TelvarenRectangle (TelvarenVector2.Empty, destBufferSize);
    // The destination is a new buffer in the source's pixel format and palette, its size swapped
    // for sideways operations; the new image keeps the source Bounds and takes the orientation
    // that Reorient derives.
    ITelvarenImageBuffer destBuf = new TelvarenImageBufferDib (destBufferSize,
                                                     pixelFormat,
                                                     srcImage.Buffer.Palette,
                                                     false);
    ITelvarenImage destImage = new TelvarenImage (srcImage.Bounds,
                                        Reorient (srcImage.Orientation),
                                        destBuf, destRect);

    // Set the transform from source to destination coordinates
    ITelvarenTransform2D srcToDest = 
        (ITelvarenTransform2D) GetBufferTransform (bufferSize);

    // Then determine source increments (in destination coordinates)
    TelvarenVector2 destCorner =  
        srcToDest.MapPoint ((TelvarenVector2F) TelvarenVector2.Empty) .Round();

    // destCorner is where source pixel (0,0) lands, and srcXinc and srcYinc are the destination
    // steps for one source step along x and y, rounded to whole pixels. For rotation 2 on 640 by
    // 480 they are (639,479), (-1,0) and (0,-1).
    TelvarenVector2 srcXinc = 
        srcToDest.MapVector ((TelvarenVector2F) new TelvarenVector2 (1, 0)) .Round();

    TelvarenVector2 srcYinc = 
        srcToDest.MapVector ((TelvarenVector2F) new TelvarenVector2 (0, 1)) .Round();

    // handled stays false unless a format-specific copy finishes; the per-pixel loop after this
    // block then does the copy.
    bool handled = false;
    unsafe
      {
      ITelvarenImageData src = null;
      ITelvarenImageData dest = null;
      try
        {
        // Both locks are released in the finally, whichever of them succeeded.
        src = srcBuf.LockBits (srcRect.Round(), TelvarenImageLockMode.ReadOnly);
        // do not justify the extra memory block for the first readable
        // buffer since WriteOnly mode doesn't actually allocate one
        // but if you set it up with ReadWrite mode you get a block and
        // that forces a buffer copy
        dest = destBuf.LockBits (destRect, TelvarenImageLockMode.WriteOnly);

        // Formats other than the four listed fall through with handled still false.
        switch (pixelFormat)
          {
          case TelvarenPixelFormat.Rgb565:
            short* sPix16 = (short*) src.Scan0.ToPointer();
            short* dPix16 = (short*) (((byte*) dest.Scan0) + 
                                      destCorner.X * 2  +
                                      destCorner.Y * dest.Stride);
            int srcTabW = src.Stride;
            // The destination start is offset by destCorner at 2 bytes per pixel; dstTabW and
            // dstTabH are the destination byte steps for one source step in x and in y, and source
            // rows are src.Stride bytes apart.
            int dstTabW = srcXinc.X * 2 + srcXinc.Y * dest.Stride;
            int dstTabH = srcYinc.X * 2 + srcYinc.Y * dest.Stride;
            int fpSrcToStretch = 0x10000;
            int fpStretchToDest = 0x10000;
            int iStart = 0;
            int iEnd = 0;
            TelvarenNativeMethods.StretchRGB565ToRGB565 (sPix16, dPix16,
              srcTabW, dstTabW, dstTabH, bufferSize.X, bufferSize.Y,
              bufferSize.Y - 1, fpSrcToStretch, fpStretchToDest, 
              ref iStart, ref iEnd);
            handled = true;
            break;

          case TelvarenPixelFormat.Rgb24:
            // This branch moves each pixel as a 32-bit word and offsets the destination by 4 bytes
            // per pixel, so strides are divided by 4 to count in words.
            int* sPix24 = (int*) src.Scan0.ToPointer();
            int* dPix24 = (int*) (((byte*) dest.Scan0) + 
                                  destCorner.X * 4 + 
                                  destCorner.Y * dest.Stride);
            int srcAdv = src.Stride / 4;
            int dirXadv = srcXinc.X + srcXinc.Y * dest.Stride / 4;
            int dirYadv = srcYinc.X + srcYinc.Y * dest.Stride / 4;
            // After a row the source pointer has moved bufferSize.X words, so srcLFeed adds the
            // rest of the stride; with a 2560-byte stride and width 640 it is 0.
            int srcLFeed = srcAdv - bufferSize.X;
            // The destination pointer has moved bufferSize.X * dirXadv, so dstLFeed backs that out
            // and adds one source-row step. For rotation 2, dirXadv is -1 and dirYadv is minus one
            // row, so each row restarts at the right end one destination row higher.
            int dstLFeed = dirYadv - bufferSize.X * dirXadv;
            for (int i = 0; i < (int) bufferSize.Y; ++i)
              {
              for (int j = 0; j < (int) bufferSize.X; ++j)
                {
                * dPix24 = * sPix24++;
                dPix24 += dirXadv;
                }
              sPix24 += srcLFeed;
              dPix24 += dstLFeed;
              }
            handled = true;
            break;

          case TelvarenPixelFormat.Gray8:
          case TelvarenPixelFormat.BPP8_INDEXED:
            {
            // Same walk as the 32-bit branch with one byte per pixel, shared by the grayscale and
            // 8-bit indexed formats.
            byte* sPix8 = (byte*) src.Scan0.ToPointer();
            byte* dPix8 = (byte*) (((byte*) dest.Scan0) + 
                                   destCorner.X * 1 +
                                   destCorner.Y * dest.Stride);
            int srcAdv8 = src.Stride / 1;
            int dirXadv8 = srcXinc.X + srcXinc.Y * dest.Stride / 1;
            int dirYadv8 = srcYinc.X + srcYinc.Y * dest.Stride / 1;
            int srcLFeed8 = srcAdv8 - bufferSize.X;
            int dstLFeed8 = dirYadv8 - bufferSize.X * dirXadv8;
            for (int i = 0; i < (int) bufferSize.Y; ++i)
              {
              for (int j = 0; j < (int) bufferSize.X; ++j)
                {
                * dPix8 = * sPix8++;
                dPix8 += dirXadv8;
                }
              sPix8 += srcLFeed8;
              dPix8 += dstLFeed8;
              }
            handled = true;
            }
            break;
          }
        }
      catch (System.Exception e)
        {
        // Any exception from the fast copy ends here, leaving handled false so the slow loop below
        // redoes the whole copy; KeepAlive only references e.
        System.GC.KeepAlive (e);
        }
      finally
        {
        // Unlocking happens before the slow path, which reads and writes through GetPixel and
        // SetPixel instead of locked memory.
        if (src != null)
          srcBuf.UnlockBits (src);
        if (dest != null)
          destBuf.UnlockBits (dest);
        }
      }

    // Do it the slow way if the fast way did not work because...
    //   The Device Dependent Bitmap wrapper for Windows CE is too small
    //   to hold the full dynamic range of the image, or 
    //   there is an issue of endiness in the assumptions made above.
    if (! handled)
      {
      TelvarenVector2 destCornerLift = destCorner;
      TelvarenVector2 pixel = TelvarenVector2.Empty;
      for (pixel.Y = 0; pixel.Y < bufferSize.Y; ++pixel.Y)
        {
        // Each source row restarts at destCorner plus srcYinc times the row index, then steps
        // srcXinc per pixel, the same path the pointer loops take.
        destCornerLift = destCorner + srcYinc * pixel.Y;
        for (pixel.X = 0; pixel.X < bufferSize.X; ++pixel.X)
          {
          // Transfer this pixel from source buffer to destination buffer
          destBuf.SetPixel (destCornerLift, srcBuf.GetPixel (pixel));
          // Advance destination pointer to the next pixel
          destCornerLift += srcXinc;
          }
        }
      }

    // Only a device copy made by GetDeviceImage is disposed here; the returned image wraps the new
    // destBuf.
    if (ownsDevImg)
      srcDevImg.Dispose ();
    return destImage;
    }

  /// <summary>
  /// When set, GetTransform mirrors y about the fixed point before adding any turn.
  /// </summary>
  bool _flip;
  /// <summary>
  /// Kept in 0..3 by the mask in the Rotates setter and in the two-argument constructor.
  /// </summary>
  int _rotates;
  }
}
