/*
 * Represents one of the eight orthogonal reorientations of an image as an optional flip plus a
 * count of clockwise quarter turns, kept in the range 0 to 3. It builds linear transforms for that
 * operation about a given point or about a buffer's centre. It works out which operation turns one
 * coordinate orientation into another, infers the operation from an arbitrary linear transform,
 * and maps orientations through it. ReorientImage uses the buffer transform to find where the
 * source origin lands and how one source step moves in the destination. It then copies pixels with
 * pointer arithmetic for 8 and 32 bits per pixel, through a native routine for 16-bit 565, and
 * pixel by pixel otherwise.
 */
namespace Cognex.Telvaren.Imaging.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    
    using Cognex.Telvaren.Under;
    
    using Cognex.Telvaren.Serialization;
    
    using Cognex.Telvaren.Serialization.Implementation;
    
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Geometry.Implementation;
    
    using Cognex.Telvaren.Exceptions;
    
    public class TelvarenOrthogonalOperation : ITelvarenOrthogonalOperation
    {
        
        private bool _flip;
        
        /// <summary>
        /// Number of quarter turns. The constructor and the Rotates setter mask it with 3, so any
        /// integer folds into 0 to 3.
        /// </summary>
        private int _rotates;
        
        public TelvarenOrthogonalOperation() : 
                this(false, 0)
        {
        }
        
        public TelvarenOrthogonalOperation(bool flip, int rotates)
        {
            this._flip = flip;
            // Masking with 3 wraps the count; for example, 5 becomes 1 and -1 becomes 3 through
            // two's complement.
            this._rotates = (rotates & 3);
        }
        
        /// <summary>
        /// Copies both values from other, which must not be null.
        /// </summary>
        public TelvarenOrthogonalOperation(ITelvarenOrthogonalOperation other)
        {
            this._flip = other.Flip;
            this._rotates = other.Rotates;
        }
        
        /// <summary>
        /// A new instance is returned on each access, so changing the result never affects later
        /// callers.
        /// </summary>
        public static TelvarenOrthogonalOperation Empty
        {
            get
            {
                return new TelvarenOrthogonalOperation();
            }
        }
        
        public ITelvarenTransform2DLinear GetTransform()
        {
            return this.GetTransform(TelvarenVector2F.Empty);
        }
        
        /// <summary>
        /// Starts from the default transform, combines the flip first if it is set, and then
        /// combines the rotation onto that result.
        /// </summary>
        public ITelvarenTransform2DLinear GetTransform(TelvarenVector2F pt)
        {
            ITelvarenTransform2D tf = new TelvarenTransform2DLinear();
            if (this.Flip)
            {
                // The flip negates y and adds 2 * pt.Y, so y = pt.Y maps onto itself and the flip
                // mirrors about the horizontal line through pt.
                tf = (new TelvarenTransform2DLinear(new TelvarenVector2F(0, (2 * pt.Y)), 1, -1).Combine(tf));
            }
            // Each offset is built from pt so that the turn pivots on pt; for example, the 180 deg
            // case gives x' = -x + 2 * pt.X, which leaves pt.X in place. A count of 0 adds no
            // rotation.
            switch (this.Rotates)
            {
                case 1:
                    // 90 deg.
                    tf = (new TelvarenTransform2DLinear(0, -1, 1, 0, new TelvarenVector2F((pt.X - pt.Y), (pt.X + pt.Y))).Combine(tf));
                    break;
                case 2:
                    // 180 deg.
                    tf = (new TelvarenTransform2DLinear(-1, 0, 0, -1, new TelvarenVector2F((2 * pt.X), (2 * pt.Y))).Combine(tf));
                    break;
                case 3:
                    // 270 deg.
                    tf = (new TelvarenTransform2DLinear(0, 1, -1, 0, new TelvarenVector2F((pt.Y + pt.X), (pt.Y - pt.X))).Combine(tf));
                    break;
            }
            // Returns null if the combined transform does not implement the linear interface.
            return (tf as ITelvarenTransform2DLinear);
        }
        
        public ITelvarenTransform2DLinear GetBufferTransform(TelvarenVector2 size)
        {
            // Centre of the pixel grid; for example, a 4 x 3 buffer gives (1.5, 1).
            TelvarenVector2F orig2F = new TelvarenVector2F((((float)(((size.X - 1) 
                                            * 0.5f)))), (((float)(((size.Y - 1) 
                                            * 0.5f)))));
            // Flips and half turns about the centre keep the buffer on itself, so pivoting about
            // the centre is enough.
            if (!this.IsSideways)
            {
                return this.GetTransform(orig2F);
            }
            // A sideways result needs a buffer with swapped sides. The transform is therefore
            // built in three parts: shift the source centre to the origin, apply the operation
            // about the origin, and shift to the centre of the swapped buffer.
            ITelvarenTransform2DLinear presubXform = new TelvarenTransform2DLinear((orig2F * -1), 1, 1);
            presubXform = (this.GetTransform().Combine(presubXform) as ITelvarenTransform2DLinear);
            // The 4 x 3 example's centre (1.5, 1) becomes (1, 1.5), the centre of a 3 x 4 buffer.
            orig2F = new TelvarenVector2F(orig2F.Y, orig2F.X);
            presubXform = (new TelvarenTransform2DLinear(orig2F, 1, 1).Combine(presubXform) as ITelvarenTransform2DLinear);
            return presubXform;
        }
        
        /// <summary>
        /// Sets this operation so that it carries the starting orientation to the ending one. The
        /// rotation is the ending orientation's quarter turns minus the starting one's. The flip is
        /// set when exactly one of the two orientations is in the mirrored group TopRight,
        /// BottomLeft, LeftTop and RightBottom.
        /// </summary>
        public void SetToReorient(TelvarenCoordinateOrientation starting, TelvarenCoordinateOrientation ending)
        {
            bool flip;
            int rotates;
            // Quarter turns needed to reach the ending orientation from TopLeft; each case pairs
            // an orientation with its mirror image. An unknown value throws.
            switch (ending)
            {
                case TelvarenCoordinateOrientation.TopLeft:
                case TelvarenCoordinateOrientation.TopRight:
                    rotates = 0;
                    break;
                case TelvarenCoordinateOrientation.LeftTop:
                case TelvarenCoordinateOrientation.LeftBottom:
                    rotates = 1;
                    break;
                case TelvarenCoordinateOrientation.BottomLeft:
                case TelvarenCoordinateOrientation.BottomRight:
                    rotates = 2;
                    break;
                case TelvarenCoordinateOrientation.RightTop:
                case TelvarenCoordinateOrientation.RightBottom:
                    rotates = 3;
                    break;
                default:
                    throw new ArgumentException("ending");
            }
            bool flipBeforeRotation;
            // Subtracts the starting orientation's quarter turns, which can make the count
            // negative until the Rotates setter masks it.
            switch (starting)
            {
                case TelvarenCoordinateOrientation.TopLeft:
                case TelvarenCoordinateOrientation.TopRight:
                    flipBeforeRotation = false;
                    break;
                case TelvarenCoordinateOrientation.LeftTop:
                case TelvarenCoordinateOrientation.LeftBottom:
                    rotates -= 1;
                    flipBeforeRotation = true;
                    break;
                case TelvarenCoordinateOrientation.BottomLeft:
                case TelvarenCoordinateOrientation.BottomRight:
                    rotates -= 2;
                    flipBeforeRotation = false;
                    break;
                case TelvarenCoordinateOrientation.RightTop:
                case TelvarenCoordinateOrientation.RightBottom:
                    rotates -= 3;
                    flipBeforeRotation = true;
                    break;
                default:
                    throw new ArgumentException("starting");
            }
            // The flip is true when the ending orientation is mirrored, and the next switch
            // toggles it when the starting one is mirrored too, so two mirrors cancel out.
            switch (ending)
            {
                case TelvarenCoordinateOrientation.TopRight:
                case TelvarenCoordinateOrientation.BottomLeft:
                case TelvarenCoordinateOrientation.LeftTop:
                case TelvarenCoordinateOrientation.RightBottom:
                    flip = true;
                    break;
                default:
                    flip = false;
                    break;
            }
            switch (starting)
            {
                case TelvarenCoordinateOrientation.TopRight:
                case TelvarenCoordinateOrientation.BottomLeft:
                case TelvarenCoordinateOrientation.LeftTop:
                case TelvarenCoordinateOrientation.RightBottom:
                    flip = (flip == false);
                    break;
            }
            if (flip)
            {
                if (flipBeforeRotation)
                {
                    rotates = (rotates & 3);
                }
            }
            // Example: starting LeftTop and ending TopLeft give rotates 0 - 1 = -1, which is
            // stored as 3, and flip true, because only the starting orientation is mirrored.
            this.Rotates = rotates;
            this.Flip = flip;
        }
        
        /// <summary>
        /// Operands are cast to object so the null checks do not call this operator again. Two
        /// nulls are equal, and one null is unequal to anything.
        /// </summary>
        public static bool operator ==(TelvarenOrthogonalOperation a, TelvarenOrthogonalOperation b)
        {
            if ((((object)(a)) == null))
            {
                return (((object)(b)) == null);
            }
            else
            {
                if ((((object)(b)) == null))
                {
                    return false;
                }
                else
                {
                    // Compares the stored state only, so equal operations built in different ways
                    // compare equal.
                    return (((a.Rotates == b.Rotates) 
                                && (a.Flip == b.Flip)));
                }
            }
        }
        
        public static bool operator !=(TelvarenOrthogonalOperation a, TelvarenOrthogonalOperation b)
        {
            return (a == b == false);
        }
        
        /// <summary>
        /// Returns false for null or any other type, and otherwise defers to the operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj is TelvarenOrthogonalOperation) 
                        && (((TelvarenOrthogonalOperation)(obj)) == this));
        }
        
        /// <summary>
        /// Gives 0 to 7, a different value for each of the eight possible states.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Rotates + (this.Flip ? 4 : 0));
        }
        
        /// <summary>
        /// Example: Flip set with 3 turns gives "Flip and Rotate 270 deg CW".
        /// </summary>
        public override string ToString()
        {
            return ((this.Flip ? "Flip and " : "") + ("Rotate " + (this.RotationAngle.ToString() + " deg CW")));
        }
        
        /// <summary>
        /// Returns a new operation; for the pairing rules see SetToReorient.
        /// </summary>
        public static TelvarenOrthogonalOperation ReorientationOperation(TelvarenCoordinateOrientation starting, TelvarenCoordinateOrientation ending)
        {
            TelvarenOrthogonalOperation retValue = new TelvarenOrthogonalOperation();
            retValue.SetToReorient(starting, ending);
            return retValue;
        }
        
        /// <summary>
        /// A null transform yields the identity operation.
        /// </summary>
        public static TelvarenOrthogonalOperation InferOperation(ITelvarenTransform2DLinear xform)
        {
            if ((xform == null))
            {
                return new TelvarenOrthogonalOperation();
            }
            else
            {
                // Maps the unit x and y directions through the transform and normalises them, so
                // scale does not affect the result.
                TelvarenVector2F upX = ((ITelvarenTransform2D)(xform)).MapVector(new TelvarenVector2F(1, 0)).Normalize();
                TelvarenVector2F upY = ((ITelvarenTransform2D)(xform)).MapVector(new TelvarenVector2F(0, 1)).Normalize();
                // The turn count comes from where the x direction points: positive x gives 0,
                // positive y gives 1, negative x gives 2 and anything else gives 3. The tests run
                // in that order, so the first one that passes wins near a diagonal.
                int rotates = ((float)(upX.X) > 0.7 ? 0 : 
                    ((float)(upX.Y) > 0.7 ? 1 : 
                        ((float)(upX.X) < -0.7 ? 2 : 3)));
                bool flip;
                // A flip is detected when the mapped y direction points opposite to where an
                // unflipped turn would send it. For example, the identity maps y to (0, 1), which
                // gives no flip, while a transform that negates y gives upY.Y < 0 and therefore a
                // flip.
                switch (rotates)
                {
                    case 0:
                        flip = (((float)(upY.Y) < 0f));
                        break;
                    case 1:
                        flip = ((float)(upY.X) > 0f);
                        break;
                    case 2:
                        flip = (((float)(upY.Y) > 0f));
                        break;
                    case 3:
                        flip = ((float)(upY.X) < 0f);
                        break;
                    default:
                        flip = false;
                        break;
                }
                return new TelvarenOrthogonalOperation(flip, rotates);
            }
        }
        
        public bool Flip
        {
            get
            {
                return this._flip;
            }
            set
            {
                this._flip = value;
            }
        }
        
        public int RotationAngle
        {
            get
            {
                return (this.Rotates * 90);
            }
            set
            {
                // Integer division and the setter's mask give, for example, 450 -> 5 -> 1, -90 ->
                // -1 -> 3 and 45 -> 0.
                this.Rotates = (value / 90);
            }
        }
        
        public int Rotates
        {
            get
            {
                return this._rotates;
            }
            set
            {
                this._rotates = (value & 3);
            }
        }
        
        public bool IsEmpty
        {
            get
            {
                // True only for no flip and no turns; ReorientImage then returns its input
                // untouched.
                return ((this.Rotates == 0) 
                            && (this.Flip == false));
            }
        }
        
        public bool IsSideways
        {
            get
            {
                // An odd count, meaning 90 or 270 deg, swaps width and height.
                return ((this.Rotates & 1) > 0);
            }
        }
        
        public void Clear()
        {
            this._flip = false;
            this._rotates = 0;
        }
        
        /// <summary>
        /// Encodes the orientation as two axis directions in quarter-turn steps, where 0 is top, 1
        /// is left, 2 is bottom and 3 is right. The flip reverses the second axis by adding 2, and
        /// the rotation adds the turn count to both axes. The result is then decoded through a key
        /// of first * 16 + second.
        /// </summary>
        public TelvarenCoordinateOrientation Reorient(TelvarenCoordinateOrientation starting)
        {
            int firstAxis;
            int secondAxis;
            switch (starting)
            {
                case TelvarenCoordinateOrientation.TopLeft:
                    firstAxis = 0;
                    secondAxis = 1;
                    break;
                case TelvarenCoordinateOrientation.TopRight:
                    firstAxis = 0;
                    secondAxis = 3;
                    break;
                case TelvarenCoordinateOrientation.LeftBottom:
                    firstAxis = 1;
                    secondAxis = 2;
                    break;
                case TelvarenCoordinateOrientation.LeftTop:
                    firstAxis = 1;
                    secondAxis = 0;
                    break;
                case TelvarenCoordinateOrientation.BottomRight:
                    firstAxis = 2;
                    secondAxis = 3;
                    break;
                case TelvarenCoordinateOrientation.BottomLeft:
                    firstAxis = 2;
                    secondAxis = 1;
                    break;
                case TelvarenCoordinateOrientation.RightTop:
                    firstAxis = 3;
                    secondAxis = 0;
                    break;
                case TelvarenCoordinateOrientation.RightBottom:
                    firstAxis = 3;
                    secondAxis = 2;
                    break;
                default:
                    throw new ArgumentException("starting");
            }
            // Example: TopLeft is (0, 1), and a flip makes it (0, 3). One turn then gives (1, 4),
            // which masks to (1, 0), so the key is 16 and the result is LeftTop. Without the flip
            // the same turn gives (1, 2), key 18, LeftBottom.
            if (this.Flip)
            {
                secondAxis = (secondAxis + 2);
            }
            firstAxis = (firstAxis + this.Rotates);
            secondAxis = (secondAxis + this.Rotates);
            // Each case's low digit is the second axis and its sixteens digit is the first; only
            // pairs of perpendicular axes have a case.
            switch ((((firstAxis & 3) * 16) + (secondAxis & 3)))
            {
                case 1:
                    return TelvarenCoordinateOrientation.TopLeft;
                case 3:
                    return TelvarenCoordinateOrientation.TopRight;
                case 16:
                    return TelvarenCoordinateOrientation.LeftTop;
                case 18:
                    return TelvarenCoordinateOrientation.LeftBottom;
                case 33:
                    return TelvarenCoordinateOrientation.BottomLeft;
                case 35:
                    return TelvarenCoordinateOrientation.BottomRight;
                case 48:
                    return TelvarenCoordinateOrientation.RightTop;
                case 50:
                    return TelvarenCoordinateOrientation.RightBottom;
                default:
                    throw new InvalidOperationException("Should not happen");
            }
        }
        
        [SuppressMessage("Microsoft.Reliability", "CA2004:RemoveCallsToGCKeepAlive", Justification="Keep the object alive through native calls.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="We are positively sure of what exceptions can be thrown here.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="CheckAssemblyPermissions() verifies the argument is not null.")]
        unsafe public ITelvarenImage ReorientImage(ITelvarenImage srcImage)
        {
            // An empty operation or a null image is returned as given, and no copy is made.
            if ((this.IsEmpty || (srcImage == null)))
            {
                return srcImage;
            }
            TelvarenVector2 srcSize = srcImage.BufferBounds.Size;
            // An image with no pixels is returned as is.
            if (((srcSize.X * srcSize.Y) == 0))
            {
                return srcImage;
            }
            TelvarenPixelFormat pixFmt = srcImage.Buffer.PixelFormat;
            // If this call produces a different image, the caller's source image is disposed at
            // once, and the converted image is disposed at the end. The returned image is always a
            // new one, with the orientation mapped through Reorient.
            ITelvarenImage devImage = TelvarenImage.GetDeviceImage(srcImage, false, pixFmt);
            bool ownsDevImage = (devImage != srcImage);
            if ((devImage != srcImage))
            {
                ((IDisposable)(srcImage)).Dispose();
            }
            srcImage = devImage;
            TelvarenRectangleF crop = new TelvarenRectangleF(TelvarenVector2F.Empty, ((TelvarenVector2F)(srcSize)));
            ITelvarenImageBuffer srcBuffer = srcImage.Buffer;
            # region : Allocate destination image :
            TelvarenVector2 retSize;
            // Sideways turns swap the sides; for example, a 4 x 3 source gives a 3 x 4 result.
            if (!this.IsSideways)
            {
                retSize = srcSize;
            }
            else
            {
                retSize = new TelvarenVector2(srcSize.Y, srcSize.X);
            }
            TelvarenRectangle retBufferBounds = new TelvarenRectangle(TelvarenVector2.Empty, retSize);

            // The new buffer keeps the source pixel format and palette, so pixels can be copied
            // value for value.
            ITelvarenImageBuffer retBuffer = new TelvarenImageBufferDib(retSize, pixFmt, srcImage.Buffer.Palette, false);
            ITelvarenImage retImage = new TelvarenImage(srcImage.Bounds, this.Reorient(srcImage.Orientation), retBuffer, retBufferBounds);
            # endregion : Allocate destination image :

            // coce is the destination point for source (0, 0); cocx and cocy are the destination
            // steps for one source column and one source row. All three are rounded to whole
            // pixels.
            ITelvarenTransform2DLinear xform = this.GetBufferTransform(srcSize);
            TelvarenVector2 coce = xform.MapPoint(TelvarenVector2.Empty).Round();
            TelvarenVector2 cocx = xform.MapVector(new TelvarenVector2(1, 0)).Round();
            TelvarenVector2 cocy = xform.MapVector(new TelvarenVector2(0, 1)).Round();
            bool handled = false;
            ITelvarenImageData srcData = null;
            ITelvarenImageData dstData = null;
            try
            {
                srcData = srcBuffer.LockBits(crop.Round(), TelvarenImageLockMode.ReadOnly);
                byte* srcScan = ((byte*)(srcData.Scan0.ToPointer()));
                dstData = retBuffer.LockBits(retBufferBounds, TelvarenImageLockMode.WriteOnly);
                byte* dstScan = ((byte*)(dstData.Scan0.ToPointer()));
                switch (pixFmt)
                {
                    case TelvarenPixelFormat.Pixel8bpp:
                        {
                            byte* srcPxl = srcScan;
                            byte* pixPxl = (dstScan + (coce.X + (coce.Y * dstData.Stride)));
                            // Padding bytes left at the end of each source row once its srcSize.X
                            // pixels have been read.
                            int srcSkip = ((srcData.Stride / 1) - (srcSize.X));
                            // Byte offset in the destination for one source column, where a step
                            // in y costs a whole destination stride.
                            int horIncr = (cocx.X + (cocx.Y * dstData.Stride));
                            // Moves from the end of a finished row to the start of the next one by
                            // undoing srcSize.X column steps and adding one row step. For example,
                            // with cocx (0, 1), cocy (-1, 0), destination stride 8 and width 4,
                            // horIncr is 8 and vertStart is -1 - 32 = -33.
                            int vertStart = ((cocy.X + (cocy.Y * dstData.Stride)) 
                                        - (srcSize.X * horIncr));
                            for (int r = 0; (r < srcSize.Y); r = (r + 1))
                            {
                                for (int c = 0; (c < srcSize.X); c = (c + 1))
                                {
                                    *pixPxl = *(srcPxl++);
                                    pixPxl = (pixPxl + horIncr);
                                }
                                srcPxl = (srcPxl + srcSkip);
                                pixPxl = (pixPxl + vertStart);
                            }
                        }
                        handled = true;
                        break;
                    case TelvarenPixelFormat.Pixel16bppBgr565:
                        {
                            short* srcPxl = ((short*)(srcScan));
                            // The 16-bit case computes the start position and both steps in bytes,
                            // with 2 bytes per pixel, and passes them to the native routine. The
                            // other values are passed unchanged.
                            short* pixPxl = ((short*)((dstScan + ((coce.X * 2) + (coce.Y * dstData.Stride)))));
                            int lineBytes = srcData.Stride;
                            int moveBytesForward = ((cocx.X * 2) + (cocx.Y * dstData.Stride));
                            int moveBytesBack = ((cocy.X * 2) + (cocy.Y * dstData.Stride));
                            int xFrac = 65536;
                            int yFrac = 65536;
                            int xFracStart = 0;
                            int yFracStart = 0;
                            Cognex.Telvaren.Implementation.TelvarenNativeMethods.StretchRGB565ToRGB565(srcPxl, pixPxl, lineBytes, moveBytesForward, moveBytesBack, srcSize.X, srcSize.Y, (srcSize.Y - 1), 
                                xFrac, yFrac, ref xFracStart, ref yFracStart);                                
                        }
                        handled = true;
                        break;
                    case TelvarenPixelFormat.Pixel32bpp:
                        {
                            int* srcPxl = ((int*)(srcScan));
                            int* pixPxl = ((int*)((dstScan + ((coce.X * 4) + (coce.Y * dstData.Stride)))));
                            // The 32-bit loop works in 4-byte pixel units, so both strides are
                            // divided by 4 while the steps follow the same scheme as the 8-bit
                            // case.
                            int srcSkip = ((srcData.Stride / 4) - (srcSize.X));
                            int horIncr = (cocx.X + ((cocx.Y * dstData.Stride) / 4));
                            int vertStart = ((cocy.X + ((cocy.Y * dstData.Stride) / 4)) 
                                        - (srcSize.X * horIncr));
                            for (int r = 0; (r < srcSize.Y); r = (r + 1))
                            {
                                for (int c = 0; (c < srcSize.X); c = (c + 1))
                                {
                                    *pixPxl = *(srcPxl++);
                                    pixPxl = (pixPxl + horIncr);
                                }
                                srcPxl = (srcPxl + srcSkip);
                                pixPxl = (pixPxl + vertStart);
                            }
                        }
                        handled = true;
                        break;
                }
            }
            catch (System.Exception e)
            {
                System.GC.KeepAlive(e);
            }
            finally
            {
                // Only locks that succeeded are released. Both buffers are unlocked before the
                // per-pixel fallback runs.
                if ((srcData != null))
                {
                    srcBuffer.UnlockBits(srcData);
                }
                if ((dstData != null))
                {
                    retBuffer.UnlockBits(dstData);
                }
            }
            // Used for pixel formats without a fast path, or after a failure above.
            if ((handled == false))
            {
                TelvarenVector2 rCoce = TelvarenVector2.Empty;
                TelvarenVector2 rSrc = TelvarenVector2.Empty;
                rSrc.Y = 0;
                while ((rSrc.Y < srcSize.Y))
                {
                    // The destination of source pixel (x, y) is coce + cocy * y + cocx * x, the
                    // same mapping the pointer loops use.
                    rCoce = (coce + (cocy * rSrc.Y));
                    rSrc.X = 0;
                    while ((rSrc.X < srcSize.X))
                    {
                        retBuffer.SetPixel(rCoce, srcBuffer.GetPixel(rSrc));
                        rCoce = (rCoce + cocx);
                        rSrc.X = (rSrc.X + 1);
                    }
                    rSrc.Y = (rSrc.Y + 1);
                }
            }
            // Disposes the converted image only when this method created it; when it is the
            // original source image, the caller keeps ownership.
            if (ownsDevImage)
            {
                ((IDisposable)(devImage)).Dispose();
            }
            return retImage;
        }
    }
}
