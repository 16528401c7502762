/*
 * Renders drawing calls onto a Win32 GDI device context, which is one handed in directly, one
 * taken from a System.Drawing.Graphics, the screen, or a DIB image buffer seen through a viewport
 * rectangle. The shape and text calls do not touch GDI at once. They append opcode-tagged int
 * records to an array, and FlushCommandQueue later replays that array through the managed
 * interpreter DrawPrimitiveListManaged or the native DrawPrimitiveList. Pen, brush, font and text
 * colour are cached, so a SelectObject or SetTextColor record is queued only when the selection
 * changes. Pixel access, image blits, releasers and disposal flush pending records first, so their
 * direct GDI or buffer work keeps call order. Text measurement shares one static memory DC, and
 * spare queues share one static slot, both guarded by a lock on the type.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Implementation;
using System.Threading;

namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
    /// <summary>
    /// Owns one device context handle for its lifetime and restores the objects that were selected
    /// into it when disposed. The drawing and measuring calls are plain members with no guard of
    /// their own, so an instance is used from one thread at a time; only the static measure DC and
    /// the recycle slot are shared under the type lock.
    /// </summary>
    internal class TelvarenGdiSurface : ITelvarenSurface
    {
        /// <summary>
        /// Opcodes of the queued record stream. The values run consecutively from the base, and the
        /// emitters write DrawingOpBase plus a literal offset instead of these names, so reordering
        /// or inserting members would make the interpreter misread every record. The same int
        /// stream is also passed unchanged to DrawPrimitiveList on the native path.
        /// </summary>
        private enum DrawingOperations
        {
            /// <summary>
            /// Terminator that FlushCommandQueue appends. It is also DrawingOpBase itself, so the
            /// interpreter stops when it reads it.
            /// </summary>
            Op_End = 0x7DA3B000,
            Op_SetClipRegion,
            Op_ClearClipRegion,
            Op_SelectObject,
            Op_DrawLine,
            Op_Polygon,
            Op_Ellipse,
            Op_DrawRectangle,
            Op_FillRectangle,
            Op_SetTextColor,
            Op_DrawText,
            Op_Polyline,
            Op_RoundRect
        }
        /// <summary>
        /// Must stay equal to Op_End, since the emitters compute every opcode as this value plus
        /// the member's offset; for example, DrawingOpBase + 4 is Op_DrawLine.
        /// </summary>
        private const int DrawingOpBase = 0x7DA3B000;

        #region Construction, Destruction

        /// <summary>
        /// Wraps an existing DC. The modes set here stay in effect for every later replayed
        /// command. The handle is released in Dispose only when _releaseDC is set, as
        /// CreateScreenSurface does.
        /// </summary>
        public TelvarenGdiSurface(IntPtr hdc)
        {
            // A zero handle is rejected here. Dispose later uses a zero _hdc to mean "already
            // disposed".
            if (hdc == IntPtr.Zero)
            {
                throw new ArgumentNullException("hdc");
            }

            _hdc = hdc;

            TelvarenNativeMethods.SetGraphicsMode(_hdc, TelvarenNativeMethods.GraphicsMode.GM_ADVANCED);
            // Sets the stretch mode used by the StretchBlt calls in DrawImage.
            TelvarenNativeMethods.SetStretchBltMode(_hdc, 3);
            // Transparent background mode keeps DrawText from painting a box behind the glyphs.
            TelvarenNativeMethods.SetBkMode(_hdc, TelvarenNativeMethods.BkMode.TRANSPARENT);

            InitializeDC();
        }

        /// <summary>
        /// Draws into a DIB buffer through a viewport. Callers use coordinates relative to the
        /// viewport, and the device origin is moved to the viewport's location so GDI output lands
        /// there. The buffer is kept so that GetPixel, SetPixel and the fast image blit can read
        /// and write its pixels directly.
        /// </summary>
        public TelvarenGdiSurface(TelvarenImageBufferDib buffer, TelvarenRectangleF viewPort)
        {
            _bitmapBuffer = buffer;
            _hdc = buffer.GetDc();
            _viewport = viewPort;
            // The clip bounds start as the whole viewport in surface coordinates. Because
            // _clipBounds starts Infinite, this assignment differs from it, so the setter queues
            // an Op_SetClipRegion record and allocates the queue before InitializeDC runs.
            ClipBounds = new TelvarenRectangleF(new TelvarenVector2F(0.0f, 0.0f), viewPort.Size);

            // The viewport location is truncated to whole device units. For example, (12.7, 3.2)
            // becomes an origin of (12, 3).
            TelvarenNativeMethods.SetViewportOrgEx(_hdc, (int) _viewport.Location.X, (int) _viewport.Location.Y);

            InitializeDC();
        }

        /// <summary>
        /// Borrows the Graphics object's HDC through the handle constructor. The Graphics is kept
        /// so Dispose can hand the HDC back with ReleaseHdc.
        /// </summary>
        public TelvarenGdiSurface(System.Drawing.Graphics graphics) : this(graphics.GetHdc())
        {
            _graphics = graphics;
        }

        /// <summary>
        /// Shared tail of every constructor. The releasers are created once and reused by every
        /// SetPen and SetBrush call.
        /// </summary>
        private void InitializeDC()
        {
            _penReleaser = new PenReleaser(this);
            _brushReleaser = new BrushReleaser(this);

            // Selects the stock null brush, null pen and default GUI font so the cached "current"
            // pen, brush and font (all null) match what the DC really holds. The previous handles
            // are saved and reselected in Dispose.
            _hBrushOld = TelvarenNativeMethods.SelectObject(_hdc, __nullBrush);
            _hPenOld = TelvarenNativeMethods.SelectObject(_hdc, __nullPen);
            _hFontOld = TelvarenNativeMethods.SelectObject(_hdc, __nullFont);
        }

        /// <summary>
        /// GetDC with a zero window handle returns a DC for the whole screen. The object
        /// initializer runs after the constructor, so _releaseDC is set before any Dispose can
        /// happen. Setting ClipBounds queues a clip record for the primary screen bounds.
        /// </summary>
        public static ITelvarenSurface CreateScreenSurface()
        {
            return new TelvarenGdiSurface(TelvarenNativeMethods.GetDC(IntPtr.Zero))
                {
                    _releaseDC = true,
                    ClipBounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds
                };
        }

        /// <summary>
        /// Suppressing finalization after an explicit dispose keeps the finalizer from running
        /// Dispose(false) again; that second run would find a zero _hdc and do nothing anyway.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs on both paths. Pending records are replayed, and the originally selected objects
        /// are restored, even from the finalizer. Only the explicit path touches the managed
        /// Graphics object. Zeroing _hdc at the end makes repeated calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_hdc != IntPtr.Zero)
            {
                // The queue is flushed and offered for recycling only when it still holds records.
                // A queue that was already flushed stays with this instance.
                if (_commandQueueUsed > 0)
                {
                    FlushCommandQueue();

                    bool gotLock = false;

                    try
                    {
                        Monitor.Enter(typeof(TelvarenGdiSurface), ref gotLock);

                        // Only one spare queue is kept across all instances. A larger array
                        // replaces a smaller one, so the slot tends to hold the biggest queue
                        // seen. For example, a 4096-int queue displaces a 1024-int spare, but not
                        // the reverse.
                        if (__recycledCommandQueue == null ||
                            (__recycledCommandQueue.Length < _commandQueue.Length))
                        {
                            __recycledCommandQueue = _commandQueue;
                        }
                    }
                    finally
                    {
                        if (gotLock)
                        {
                            Monitor.Exit(typeof(TelvarenGdiSurface));
                        }
                    }
                }

                // Reselecting the saved originals deselects whatever pen, brush and font this
                // surface left in the DC before the DC is handed back or released.
                TelvarenNativeMethods.SelectObject(_hdc, _hPenOld);
                TelvarenNativeMethods.SelectObject(_hdc, _hBrushOld);
                TelvarenNativeMethods.SelectObject(_hdc, _hFontOld);

                if (disposing)
                {
                    if (_graphics != null)
                    {
                        // Returns the HDC obtained through GetHdc in the Graphics constructor. The
                        // Graphics object stays usable by its owner only after this call.
                        _graphics.ReleaseHdc(_hdc);
                        _graphics = null;

                        if (_penReleaser != null)
                        {
                            _penReleaser = null;
                        }

                        if (_brushReleaser != null)
                        {
                            _brushReleaser = null;
                        }

                        if (_graphics != null)
                        {
                            _graphics.Dispose();
                        }
                    }
                }

                // Only screen surfaces set this flag. DCs handed in by the caller or taken from a
                // buffer are not released here.
                if (_releaseDC)
                {
                    TelvarenNativeMethods.ReleaseDC(IntPtr.Zero, _hdc);
                }

                _hdc = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reached only when Dispose was never called. The flush, the object restore and the screen
        /// ReleaseDC still run, but the Graphics HDC is not released.
        /// </summary>
        ~TelvarenGdiSurface()
        {
            Dispose(false);
        }

        #endregion

        #region Drawing Operation Queue

        /// <summary>
        /// The command queue API is based on some Win32 Native calls.
        /// DrawPrimitiveList can execute multiple GDI draw command in a single
        /// P/Invoke call.  For platforms that are not CE, we should still be able
        /// to use the DrawPrimitiveListManaged function to achieve the same results.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Cognex.Telvaren.Internal.dll")]
        unsafe private static extern int DrawPrimitiveList(IntPtr hdc, int* list,
                                                            int dataLen, int* pErr);


        /// <summary>
        /// Public way to force queued records to be drawn, for example before the caller reads the
        /// target through another API.
        /// </summary>
        public void Flush()
        {
            if (_commandQueueUsed > 0)
            {
                FlushCommandQueue();
            }
        }

        /// <summary>
        /// Callers must make sure _commandQueue exists and has one free slot. EnsureCommandQueue
        /// reserves that extra slot on every request so the terminator written here always fits.
        /// </summary>
        unsafe private void FlushCommandQueue()
        {
            // Terminates the stream so both interpreters know where to stop. Without it, the
            // managed loop would read stale data left from an earlier, longer flush.
            _commandQueue[_commandQueueUsed++] = DrawingOpBase;

            // If not CE, use managed draw command queue (legacy)
            if (!TelvarenNativeMethods.IsCE)
            {
                DrawPrimitiveListManaged();
            }
            else
            {
                // 64-bit CE graphics glitch.. using the un-optimized API.
                if (TelvarenNativeMethods.Is64BitApp)
                {
                    DrawPrimitiveListManaged();
                }
                else
                {
                    // The array is pinned so the native routine sees a stable address for the
                    // duration of the call. The length passed includes the terminator.
                    fixed (int* list = _commandQueue)
                    {
                        int error = 0;
                        DrawPrimitiveList(_hdc, list, _commandQueueUsed, &error);
                    }
                }
            }

            // Resetting the count empties the queue logically. The array keeps its old contents,
            // which is why the terminator matters.
            _commandQueueUsed = 0;
        }

        /// <summary>
        /// Managed version of DrawPrimitiveList so it is available
        /// for all client platforms.
        /// </summary>
        private void DrawPrimitiveListManaged()
        {
            // Walks the stream from index 0. Each record is an opcode followed by a fixed number
            // of ints (or a count-prefixed list), and each case advances pos by exactly the number
            // its emitter wrote. A mismatch in either place shifts every later read, and it
            // usually surfaces as NotSupportedException from the default case.
            int pos = 0;
            for (;;)
            {
                var operation = (DrawingOperations) _commandQueue[pos];
                pos += 1;

                switch (operation)
                {
                    case DrawingOperations.Op_End:
                        {
                            return;
                        }
                    case DrawingOperations.Op_SetClipRegion:
                        {
                            int x = _commandQueue[pos++];
                            int y = _commandQueue[pos++];
                            int lx = _commandQueue[pos++];
                            int ly = _commandQueue[pos++];

                            // The region is created from the four queued ints in device
                            // coordinates. SelectClipRgn copies it into the DC, so the region
                            // object can be deleted at once.
                            var hRgn = TelvarenNativeMethods.CreateRectRgn(x, y, lx, ly);
                            TelvarenNativeMethods.SelectClipRgn(_hdc, hRgn);
                            TelvarenNativeMethods.DeleteObject(hRgn);
                        }
                        break;
                    case DrawingOperations.Op_ClearClipRegion:
                        {
                            // A zero region handle removes clipping entirely. The ClipBounds
                            // setter queues this record for TelvarenRectangleF.Infinite.
                            TelvarenNativeMethods.SelectClipRgn(_hdc, IntPtr.Zero);
                        }
                        break;
                    case DrawingOperations.Op_SelectObject:
                        {
                            // Handles travel through the queue as 32-bit ints produced by
                            // IntPtr.ToInt32 and are rebuilt here. The same record selects pens,
                            // brushes and fonts.
                            var hObj = new IntPtr(_commandQueue[pos++]);

                            TelvarenNativeMethods.SelectObject(_hdc, hObj);
                        }
                        break;
                    case DrawingOperations.Op_DrawLine:
                        {
                            int color = _commandQueue[pos++];
                            int x1 = _commandQueue[pos++];
                            int y1 = _commandQueue[pos++];
                            int x2 = _commandQueue[pos++];
                            int y2 = _commandQueue[pos++];

                            // GDI LineTo stops one pixel short of its end point. The extra
                            // SetPixel, in the queued pen colour, paints that last pixel so the
                            // segment covers both ends.
                            TelvarenNativeMethods.MoveToEx(_hdc, x1, y1, IntPtr.Zero);
                            TelvarenNativeMethods.LineTo(_hdc, x2, y2);
                            TelvarenNativeMethods.SetPixel(_hdc, x2, y2, color);
                        }
                        break;
                    case DrawingOperations.Op_Polygon:
                        {
                            // Record layout: count, then count x,y pairs. The currently selected
                            // pen outlines the polygon and the selected brush fills it.
                            int count = _commandQueue[pos++];
                            var points = new TelvarenVector2[count];

                            for (int i = 0; i < count; i += 1)
                            {
                                int x = _commandQueue[pos++];
                                int y = _commandQueue[pos++];
                                points[i] = new TelvarenVector2(x, y);
                            }

                            TelvarenNativeMethods.Polygon(_hdc, points, points.Length);
                        }
                        break;
                    case DrawingOperations.Op_Polyline:
                        {
                            // Same layout as the polygon record, but nothing is filled or closed.
                            // DrawPolyline and DrawArc both emit it.
                            int count = _commandQueue[pos++];
                            var points = new TelvarenVector2[count];

                            for (int i = 0; i < count; i += 1)
                            {
                                int x = _commandQueue[pos++];
                                int y = _commandQueue[pos++];
                                points[i] = new TelvarenVector2(x, y);
                            }

                            TelvarenNativeMethods.Polyline(_hdc, points, points.Length);
                        }
                        break;
                    case DrawingOperations.Op_Ellipse:
                        {
                            // The four values are the bounding box left, top, right and bottom.
                            // The selected pen and brush decide whether it is outlined, filled or
                            // both.
                            int x = _commandQueue[pos++];
                            int y = _commandQueue[pos++];
                            int l = _commandQueue[pos++];
                            int m = _commandQueue[pos++];

                            TelvarenNativeMethods.Ellipse(_hdc, x, y, l, m);
                        }
                        break;
                    case DrawingOperations.Op_DrawRectangle:
                        {
                            int x1 = _commandQueue[pos++];
                            int y1 = _commandQueue[pos++];
                            int x2 = _commandQueue[pos++];
                            int y2 = _commandQueue[pos++];

                            // The outline is drawn as four LineTo steps back to the start, so it
                            // ignores the selected brush. Closing on the start point covers the
                            // corner that LineTo alone would leave out.
                            TelvarenNativeMethods.MoveToEx(_hdc, x1, y1, IntPtr.Zero);
                            TelvarenNativeMethods.LineTo(_hdc, x2, y1);
                            TelvarenNativeMethods.LineTo(_hdc, x2, y2);
                            TelvarenNativeMethods.LineTo(_hdc, x1, y2);
                            TelvarenNativeMethods.LineTo(_hdc, x1, y1);
                        }
                        break;
                    case DrawingOperations.Op_RoundRect:
                        {
                            // Bounding box followed by the width and height of the corner ellipse,
                            // as FillRoundRectangle computes them.
                            int x1 = _commandQueue[pos++];
                            int y1 = _commandQueue[pos++];
                            int x2 = _commandQueue[pos++];
                            int y2 = _commandQueue[pos++];
                            int x3 = _commandQueue[pos++];
                            int y3 = _commandQueue[pos++];

                            TelvarenNativeMethods.RoundRect(_hdc, x1, y1, x2, y2, x3, y3);
                        }
                        break;
                    case DrawingOperations.Op_FillRectangle:
                        {
                            int x1 = _commandQueue[pos++];
                            int y1 = _commandQueue[pos++];
                            int x2 = _commandQueue[pos++];
                            int y2 = _commandQueue[pos++];

                            // The brush handle is the last field of the record and goes straight
                            // to FillRect, so the selected brush is not changed. GDI leaves the
                            // right and bottom edges of the rectangle unfilled.
                            var rect = new TelvarenNativeMethods.RECT(x1, y1, x2, y2);
                            var hObj = new IntPtr(_commandQueue[pos++]);
                            TelvarenNativeMethods.FillRect(_hdc, rect, hObj);
                        }
                        break;
                    case DrawingOperations.Op_SetTextColor:
                        {
                            int color = _commandQueue[pos++];
                            TelvarenNativeMethods.SetTextColor(_hdc, color);
                        }
                        break;
                    case DrawingOperations.Op_DrawText:
                        {
                            int x1 = _commandQueue[pos++];
                            int y1 = _commandQueue[pos++];
                            int x2 = _commandQueue[pos++];
                            int y2 = _commandQueue[pos++];

                            var rect = new TelvarenNativeMethods.RECT(x1, y1, x2, y2);
                            var formatFlags = (TelvarenNativeMethods.TextFormat) _commandQueue[pos++];
                            // Record layout: rect, format flags, character count, word count, then
                            // the UTF-16 characters packed two per int with the first character in
                            // the low half. Unpacking the words low byte first rebuilds
                            // little-endian UTF-16. For "abc" the count is 3 and 2 words follow:
                            // 'a'|'b'<<16, then 'c' in the low half. Trailing zero characters are
                            // decoded too, but DrawText is told to draw only charCount characters.
                            int charCount = _commandQueue[pos++];
                            int charCountInBuf = _commandQueue[pos++];
                            var byteBuf = new byte[charCountInBuf * 4];
                            int t = 0;
                            for (int i = 0; i < charCountInBuf; i++)
                            {
                                int packedBytes = _commandQueue[pos + i];

                                byteBuf[t++] = (byte) (packedBytes & 0xff);
                                byteBuf[t++] = (byte) ((packedBytes >> 8) & 0xff);
                                byteBuf[t++] = (byte) ((packedBytes >> 16) & 0xff);
                                byteBuf[t++] = (byte) ((packedBytes >> 24) & 0xff);
                            }
                            // The word data was read with pos+i, without advancing, so pos is
                            // moved past it here to land on the next opcode.
                            pos += charCountInBuf;

                            string s = System.Text.Encoding.Unicode.GetString(byteBuf, 0, byteBuf.Length);
                            TelvarenNativeMethods.DrawText(_hdc, s, charCount, ref rect, formatFlags);
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Reserves room for capacity more ints plus the terminator. If the current array lacks
        /// room, the pending records are flushed first, which keeps every earlier command ahead of
        /// the new ones. Callers must never write more ints than they asked for, because nothing
        /// else checks the bounds until the array index throws.
        /// </summary>
        private void EnsureCommandQueue(int capacity)
        {
            // Make sure we have room for the terminating _End command
            ++capacity;

            // First use on this instance takes the shared spare queue when it is big enough;
            // otherwise a new one is allocated. The type lock guards that spare queue against
            // other instances.
            if (_commandQueue == null)
            {
                // Recycle the most recent command queue, if possible
                bool gotLock = false;

                try
                {
                    Monitor.Enter(typeof(TelvarenGdiSurface), ref gotLock);

                    if (
                        (__recycledCommandQueue != null)
                        && (__recycledCommandQueue.Length >= capacity))
                    {
                        _commandQueue = __recycledCommandQueue;
                        __recycledCommandQueue = null;
                    }
                    else
                    {
                        // (capacity | 0x3F) + 1 is the smallest multiple of 64 above capacity. For
                        // example, 100 gives 128 and 63 gives 64. Small requests still get at
                        // least 1024 ints.
                        _commandQueue = new int[Math.Max(1024, (capacity | 0x3F) + 1)];
                    }
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(typeof(TelvarenGdiSurface));
                    }
                }
            }
            else if (capacity > _commandQueue.Length - _commandQueueUsed)
            {
                // The queue is flushed only if it holds something, so a single request larger than
                // the whole array, with nothing pending, goes straight to reallocation.
                if (_commandQueueUsed > 0)
                {
                    FlushCommandQueue();
                }

                if (capacity > _commandQueue.Length)
                {
                    // The old array is dropped, not copied. That is valid because the flush above
                    // emptied it, and it is the only way a request can exceed the current length.
                    _commandQueue = new int[(capacity | 0x3F) + 1];
                }
            }
        }

        /// <summary>
        /// Turns a false return from a GDI call into an InvalidOperationException carrying the last
        /// Win32 error as eight hex digits, for example "Drawing error 0x00000057".
        /// </summary>
        private static void ThrowIfFalse(bool rv)
        {
            if (!rv)
            {
                throw new InvalidOperationException("Drawing error 0x" +
                    System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString("x8"));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Clip bounds are kept in surface coordinates, the same space GetPixel and SetPixel test
        /// points against. Setting them queues a clip record instead of clipping at once, so the
        /// clip takes effect in order with the drawing calls around it.
        /// </summary>
        public TelvarenRectangleF ClipBounds
        {
            get
            {
                return _clipBounds;
            }
            set
            {
                // Assigning an equal value queues nothing, so repeated sets cost nothing.
                if (_clipBounds != value)
                {
                    _clipBounds = value;

                    if (value == TelvarenRectangleF.Infinite)
                    {
                        EnsureCommandQueue(1);
                        _commandQueue[_commandQueueUsed++] = DrawingOpBase + 2;
                    }
                    else
                    {
                        // Translates to device coordinates by the viewport origin and trims to the
                        // viewport, so drawing through the clip can never reach outside the
                        // viewport. For example, with a viewport at (100, 50), a clip at (10, 10)
                        // becomes (110, 60) before the intersection.
                        value.Location += _viewport.Location;
                        value = TelvarenRectangleF.Intersect(value, _viewport);

                        EnsureCommandQueue(5);
                        _commandQueue[_commandQueueUsed++] = DrawingOpBase + 1;
                        // The float edges are truncated to int, which drops any fractional part
                        // before GDI sees the region.
                        _commandQueue[_commandQueueUsed++] = (int) value.X;
                        _commandQueue[_commandQueueUsed++] = (int) value.Y;
                        _commandQueue[_commandQueueUsed++] = (int) value.LastX;
                        _commandQueue[_commandQueueUsed++] = (int) value.LastY;
                    }
                }
            }
        }

        /// <summary>
        /// To be safe, a transform with a dependency on the drawing surface's
        /// clip bounds must be set after the clip bounds are set.
        /// </summary>
        public ITelvarenTransform2DLinear FrameToClientTransform
        {
            get
            {
                return _frameToClientTransform;
            }
            set
            {
                _frameToClientTransform = value;
            }
        }

        /// <summary>
        /// A scale factor to override the drawing surface display characteristics
        /// given the ITelvarenFont instances used for drawing.
        /// </summary>
        public float ContentScale
        {
            get
            {
                return _fontScale;
            }
            // Zero and negative scales are rejected. The value multiplies the font size in
            // MeasureString, MeasureStringLtd and DrawString; for example, a 10-point font at
            // scale 1.5 is drawn and measured at 15.
            set
            {
                if (value <= 0.0f)
                {
                    throw new ArgumentOutOfRangeException("ContentScale");
                }
                _fontScale = value;
            }
        }

        #endregion

        #region Support for pen and brush

        /// <summary>
        /// Queues a pen selection if it differs from the current one and returns the object for a
        /// using block. For a non-static pen this is the releaser, whose Dispose deselects the pen
        /// and flushes, so the native pen is consumed before the using block ends. A null return is
        /// allowed in using and means nothing to undo.
        /// </summary>
        protected IDisposable SetPen(ITelvarenPen pen)
        {
            if (pen == null)
            {
                // A null pen switches to the stock null pen so following shapes get no outline.
                // Nothing is queued when no pen is current.
                if (_currentPen != null)
                {
                    EnsureCommandQueue(2);
                    _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
                    _commandQueue[_commandQueueUsed++] = __nullPen.ToInt32();

                    _currentPen = null;
                }
                return null;
            }

            // Maps the pen to its GDI object. Comparing that mapping with _currentPen is what lets
            // repeated calls with the same pen skip the selection.
            var cpen = TelvarenGdiPen.Get(pen);

            if (cpen != _currentPen)
            {
                _currentPen = cpen;

                EnsureCommandQueue(2);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
                _commandQueue[_commandQueueUsed++] = _currentPen.Handle.ToInt32();

                // The releaser is returned only when a selection was actually queued. When the
                // same pen was already current, no release runs, and the pen stays selected for
                // the next call.
                if (!pen.IsStatic)
                {
                    return _penReleaser;
                }
            }

            return null;
        }

        /// <summary>
        /// Called by the pen releaser. The immediate flush makes GDI draw every record that still
        /// refers to the pen's handle.
        /// </summary>
        protected void ReleasePen()
        {
            EnsureCommandQueue(2);
            _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
            _commandQueue[_commandQueueUsed++] = __nullPen.ToInt32();
            _currentPen = null;
            FlushCommandQueue();
        }

        /// <summary>
        /// Mirrors SetPen for brushes. A null brush selects the stock null brush so following
        /// shapes are outlined but not filled.
        /// </summary>
        protected IDisposable SetBrush(ITelvarenBrush brush)
        {
            if (brush == null)
            {
                if (_currentBrush != null)
                {
                    EnsureCommandQueue(2);
                    _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
                    _commandQueue[_commandQueueUsed++] = __nullBrush.ToInt32();

                    _currentBrush = null;
                }
                return null;
            }

            var cbrush = TelvarenGdiBrush.Get(brush);

            if (cbrush != _currentBrush)
            {
                _currentBrush = cbrush;

                EnsureCommandQueue(2);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
                _commandQueue[_commandQueueUsed++] = _currentBrush.Handle.ToInt32();

                if (!brush.IsStatic)
                {
                    return _brushReleaser;
                }
            }

            return null;
        }

        /// <summary>
        /// Called by the brush releaser. The flush runs every queued record that uses the brush
        /// before control leaves the caller's using block.
        /// </summary>
        protected void ReleaseBrush()
        {
            EnsureCommandQueue(2);
            _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
            _commandQueue[_commandQueueUsed++] = __nullBrush.ToInt32();
            _currentBrush = null;
            FlushCommandQueue();
        }

        #endregion // Support for pen and brush

        #region Drawing

        /// <summary>
        /// Flushes first so pending shapes are visible in the pixel read. For a buffer-backed
        /// surface, the point must lie inside the clip bounds in surface coordinates and inside the
        /// viewport after translation; outside either, the result is TelvarenColors.Empty. For
        /// example, (3.7, 2.2) with a viewport at (100, 50) reads buffer pixel (103, 52).
        /// </summary>
        public TelvarenColor GetPixel(TelvarenVector2F point)
        {
            if (_commandQueueUsed > 0)
            {
                FlushCommandQueue();
            }

            if ((_bitmapBuffer != null) && (_bitmapBuffer.Scan0 != IntPtr.Zero))
            {
                if (_clipBounds.Contains(point))
                {
                    point += _viewport.Location;
                    if (_viewport.Contains(point))
                    {
                        return _bitmapBuffer.GetPixel(point.Floor());
                    }
                }

                return TelvarenColors.Empty;
            }

            // Surfaces without a readable buffer ask GDI directly, with the coordinates truncated
            // toward zero. GDI returns a COLORREF, which is converted to ARGB here.
            return new TelvarenColor(TelvarenColorConversion.GdiToArgb(
                TelvarenNativeMethods.GetPixel(_hdc, (int) point.X, (int) point.Y)));
        }

        public TelvarenColor GetPixel(int x, int y)
        {
            return GetPixel(new TelvarenVector2F(x, y));
        }

        /// <summary>
        /// Flushes first so the pixel is written after, and not under, earlier queued shapes.
        /// Buffer-backed surfaces apply the same clip and viewport tests as GetPixel and silently
        /// skip points outside them; other surfaces write through GDI without those tests.
        /// </summary>
        public void SetPixel(TelvarenColor color, TelvarenVector2F point)
        {
            if (_commandQueueUsed > 0)
            {
                FlushCommandQueue();
            }

            if (_bitmapBuffer != null && _bitmapBuffer.Scan0 != IntPtr.Zero)
            {
                if (_clipBounds.Contains(point))
                {
                    point += _viewport.Location;
                    if (_viewport.Contains(point))
                    {
                        _bitmapBuffer.SetPixel(point.Floor(), color);
                    }
                }
            }
            else
            {
                TelvarenNativeMethods.SetPixel(_hdc, (int) point.X, (int) point.Y,
                    TelvarenColorConversion.ArgbToGdi(color.Argb));
            }
        }

        public void SetPixel(TelvarenColor color, int x, int y)
        {
            SetPixel(color, new TelvarenVector2F(x, y));
        }

        /// <summary>
        /// A null pen draws nothing. The endpoints are rounded to whole device units, and the pen
        /// colour goes into the record so the interpreter can set the final pixel that LineTo
        /// leaves out.
        /// </summary>
        public void DrawLine(ITelvarenPen pen, TelvarenLineSegment line)
        {
            if (pen == null)
            {
                return;
            }

            using (SetPen(pen))
            {
                var p1 = line.Start.Round();
                var p2 = line.End.Round();

                // Reserved after SetPen, which may itself have flushed or grown the queue, so the
                // selection record always comes before this line in the stream.
                EnsureCommandQueue(6);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 4;
                _commandQueue[_commandQueueUsed++] = TelvarenGdiHelpers.ColorToGdi(pen.Color);
                _commandQueue[_commandQueueUsed++] = p1.X;
                _commandQueue[_commandQueueUsed++] = p1.Y;
                _commandQueue[_commandQueueUsed++] = p2.X;
                _commandQueue[_commandQueueUsed++] = p2.Y;
            }
        }

        /// <summary>
        /// All segments share one pen selection, and the space for all of them is reserved at once:
        /// 6 ints per segment. An empty array queues only the pen change.
        /// </summary>
        public void DrawLines(ITelvarenPen pen, TelvarenLineSegment[] lines)
        {
            if (pen == null)
            {
                return;
            }

            using (SetPen(pen))
            {
                EnsureCommandQueue(6 * lines.Length);
                foreach (var line in lines)
                {
                    var p1 = line.Start.Round();
                    var p2 = line.End.Round();

                    _commandQueue[_commandQueueUsed++] = DrawingOpBase + 4;
                    _commandQueue[_commandQueueUsed++] = TelvarenGdiHelpers.ColorToGdi(pen.Color);
                    _commandQueue[_commandQueueUsed++] = p1.X;
                    _commandQueue[_commandQueueUsed++] = p1.Y;
                    _commandQueue[_commandQueueUsed++] = p2.X;
                    _commandQueue[_commandQueueUsed++] = p2.Y;
                }
            }
        }

        public void DrawPolygon(ITelvarenBrush brush, ITelvarenPen pen, ITelvarenTransform2D transform, TelvarenVector2F[] points)
        {
            // Either pen or brush may be null, but not both. A null brush gives an unfilled
            // outline, and a null pen a fill with no outline.
            if (brush == null && pen == null)
            {
                return;
            }

            // The brush scope is entered first and left last, so the pen releaser flushes before
            // the brush releaser queues its own deselection.
            using (SetBrush(brush))
            {
                using (SetPen(pen))
                {
                    int count = points.Length;
                    // Two or more points make a polygon record, one point is drawn as a single
                    // pixel, and an empty array draws nothing.
                    if (count > 1)
                    {
                        EnsureCommandQueue(2 + (count * 2));
                        _commandQueue[_commandQueueUsed++] = DrawingOpBase + 5;
                        _commandQueue[_commandQueueUsed++] = count;

                        if ((transform == null) || transform.IsIdentity)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                var point = points[i];
                                // Adding 0.5 and casting truncates toward zero, so positive values
                                // round to nearest: 1.3 becomes 1 and 1.6 becomes 2. For negative
                                // values the result moves toward zero: -1.3 becomes 0.
                                _commandQueue[_commandQueueUsed++] = (int) (point.X + 0.5f);
                                _commandQueue[_commandQueueUsed++] = (int) (point.Y + 0.5f);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                // Points are mapped one at a time through the transform and are
                                // never stored back, so the caller's array is unchanged.
                                var point = transform.MapPoint(points[i]);
                                _commandQueue[_commandQueueUsed++] = (int) (point.X + 0.5f);
                                _commandQueue[_commandQueueUsed++] = (int) (point.Y + 0.5f);
                            }
                        }
                    }
                    else if (count == 1)
                    {
                        // A one-point polygon becomes a single pixel, in the pen colour when there
                        // is a pen and otherwise in the brush colour. SetPixel flushes the queue
                        // first, so ordering holds.
                        SetPixel((pen != null) ? pen.Color : brush.Color, points[0]);
                    }
                }
            }
        }

        public void DrawPolyline(ITelvarenPen pen, ITelvarenTransform2D transform, TelvarenVector2F[] points)
        {
            if (pen == null)
            {
                return;
            }

            // Same as DrawPolygon but with the polyline opcode, so no brush is involved and the
            // shape is not closed.
            using (SetPen(pen))
            {
                int count = points.Length;
                if (count > 1)
                {
                    EnsureCommandQueue(2 + (count * 2));
                    _commandQueue[_commandQueueUsed++] = DrawingOpBase + 11;
                    _commandQueue[_commandQueueUsed++] = count;

                    if ((transform == null) || transform.IsIdentity)
                    {
                        for (int i = 0; i < count; ++i)
                        {
                            var point = points[i];
                            _commandQueue[_commandQueueUsed++] = (int) (point.X + 0.5f);
                            _commandQueue[_commandQueueUsed++] = (int) (point.Y + 0.5f);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < count; ++i)
                        {
                            var point = transform.MapPoint(points[i]);
                            _commandQueue[_commandQueueUsed++] = (int) (point.X + 0.5f);
                            _commandQueue[_commandQueueUsed++] = (int) (point.Y + 0.5f);
                        }
                    }
                }
                else if (count == 1)
                {
                    SetPixel(pen.Color, points[0]);
                }
            }
        }

        public void DrawArc(ITelvarenPen pen, TelvarenArc arc)
        {
            if (pen == null)
            {
                return;
            }

            // Approximates the arc by a list of points, which are then queued as a polyline.
            var points = arc.ToVectors(0.5f);
            int count = points.Length;
            if (count > 1)
            {
                // Deselecting the brush here is not scoped by a using block, so no brush stays
                // selected after the call.
                SetBrush(null);
                using (SetPen(pen))
                {
                    EnsureCommandQueue(2 + (count * 2));
                    _commandQueue[_commandQueueUsed++] = DrawingOpBase + 11;
                    _commandQueue[_commandQueueUsed++] = count;

                    for (int i = 0; i < count; ++i)
                    {
                        var point = points[i];
                        _commandQueue[_commandQueueUsed++] = (int) (point.X + 0.5f);
                        _commandQueue[_commandQueueUsed++] = (int) (point.Y + 0.5f);
                    }
                }
            }
            else if (count == 1)
            {
                // A one-point arc is drawn directly through SetPixel, without selecting the pen.
                SetPixel(pen.Color, points[0]);
            }
        }

        /// <summary>
        /// Arrowhead stencils: 4 angle rows, each holding 6 short lines as start and end offsets
        /// along one axis. DrawArrow pairs each entry with a running offset on the other axis.
        /// </summary>
        private static readonly int[,,] sSmallArrows = new int[,,]
            {
                {{-3, 4}, {-2, 3,}, {-2, 3,}, {-1, 2,}, {-1, 2,}, {0, 1,}},
                {{-3, 0}, {-2, 4,}, {-2, 3,}, {-1, 3,}, {-1, 2,}, {0, 1,}},
                {{-3, 0}, {-3, 4,}, {-2, 3,}, {-2, 2,}, {-1, 1,}, {-1, 0,}},
                {{-2, 1}, {-2, 4,}, {-2, 3,}, {-1, 2,}, {-1, 1,}, {-1, 0,}}
            };

        /// <summary>
        /// Larger version of the same layout, with 9 lines per row.
        /// </summary>
        private static readonly int[,,] sLargeArrows = new int[,,]
            {
                {{-4, 5}, {-4, 5,}, {-3, 4,}, {-3, 4,}, {-2, 3,}, {-2, 3,}, {-1, 2,}, {-1, 2,}, {0, 1,}},
                {{-4, 1}, {-4, 5,}, {-3, 5,}, {-3, 4,}, {-2, 4,}, {-2, 3,}, {-1, 3,}, {-1, 2,}, {0, 1,}},
                {{-4, 1}, {-4, 5,}, {-4, 5,}, {-3, 4,}, {-3, 3,}, {-2, 2,}, {-2, 2,}, {-1, 1,}, {-1, 0,}},
                {{-3, 2}, {-3, 5,}, {-3, 5,}, {-3, 5,}, {-2, 4,}, {-2, 3,}, {-1, 2,}, {-1, 1,}, {-1, 0,}}
            };

        //
        // Draw an arrow at the specified coordinates, rotated by the indicated angle
        // in degrees.  Not very efficient, but it gets the job done.
        // 

        public void DrawArrow(ITelvarenPen pen, int x, int y, double angle, bool large)
        {
            // Normalizes the angle into [0,360); it already runs clockwise on the client, as
            // the table does. Example: -30 gives 330.
            angle = NormalizeDegrees(angle);

            // Quantizes to 15-degree steps, giving 0..24. Steps from 13 up flip y, and steps from 7
            // to 18 flip x.
            int i = (int) Math.Round(angle / 15);

            // Example: 100 degrees gives step 7, so top is false and right is true. Then 7 % 12 is
            // 7, which sets _swap, and 7 % 6 is 1, so row 1 is drawn with axes swapped and x
            // mirrored. Math.Round rounds halves to even, so 112.5 degrees (step 7.5) goes to step
            // 8.
            bool top = i >= 13;
            bool right = (i >= 7) && (i <= 18);
            // After the flip flags are taken, the step is reduced to one half turn and then to one
            // 90-degree quadrant. Steps 4 and 5 of a quadrant fold back to 2 and 1, so only 4
            // table rows are needed.
            i %= 12;

            bool _swap = (i >= 4) && (i <= 9);
            i %= 6;
            i = (i > 3) ? 6 - i : i;

            // The running axis offset starts at -2 for the small stencil and -3 for the large one,
            // and rises by one per line.
            int start;
            int max = large ? 9 : 6;

            start = large ? -3 : -2;

            for (int count = 0; count < max; ++count)
            {
                int b = start + count;

                int ba, bb;
                if (large)
                {
                    ba = sLargeArrows[i, count, 0];
                    bb = sLargeArrows[i, count, 1];
                }
                else
                {
                    ba = sSmallArrows[i, count, 0];
                    bb = sSmallArrows[i, count, 1];
                }

                // Just a complicated way of doing rotation transforms
                int xStart = _swap ? ba : b;
                // When _swap is set, the table offsets move to the x axis and the running offset
                // to y. This turns the stencil by a quarter turn.
                int xEnd = _swap ? bb : b;

                int yStart = _swap ? b : ba;
                int yEnd = _swap ? b : bb;

                if (right)
                {
                    xStart = -xStart;
                    xEnd = -xEnd;
                }

                if (top)
                {
                    yStart = -yStart;
                    yEnd = -yEnd;
                }

                // Each stencil line is a separate DrawLine call. Only the first one queues a pen
                // selection, and a non-static pen is released and flushed after every line.
                DrawLine(pen, new TelvarenLineSegment(x + xStart, y + yStart, x + xEnd,
                    y + yEnd));
            }
        }

        /// <summary>
        /// Floor-based wrap into [0, 360). For example, -30 gives 330 and 720 gives 0.
        /// </summary>
        private static double NormalizeDegrees(double degrees)
        {
            degrees -= (Math.Floor(degrees/360.0)*360);
            return degrees;
        }

        /// <summary>
        /// Queues an outline-only rectangle between the rounded first and last corner points, so
        /// the selected brush never fills it.
        /// </summary>
        public void DrawRectangle(ITelvarenPen pen, TelvarenRectangleF rectangle)
        {
            if (pen == null)
            {
                return;
            }

            using (SetPen(pen))
            {
                var p1 = rectangle.Location.Round();
                var p2 = rectangle.LastLocation.Round();

                EnsureCommandQueue(5);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 7;
                _commandQueue[_commandQueueUsed++] = p1.X;
                _commandQueue[_commandQueueUsed++] = p1.Y;
                _commandQueue[_commandQueueUsed++] = p2.X;
                _commandQueue[_commandQueueUsed++] = p2.Y;
            }
        }

        /// <summary>
        /// Fills without touching the selected pen or brush: the brush handle travels inside the
        /// record. A non-static brush forces an immediate flush, so the record holding its handle
        /// is replayed before the method returns.
        /// </summary>
        public void FillRectangle(ITelvarenBrush brush, TelvarenRectangleF rectangle)
        {
            if (brush == null)
            {
                return;
            }

            var nativeBrush = TelvarenGdiBrush.Get(brush);
            var p1 = rectangle.Location.Round();
            var p2 = rectangle.LastLocation.Round();

            EnsureCommandQueue(6);
            _commandQueue[_commandQueueUsed++] = DrawingOpBase + 8;
            _commandQueue[_commandQueueUsed++] = p1.X;
            _commandQueue[_commandQueueUsed++] = p1.Y;
            _commandQueue[_commandQueueUsed++] = p2.X;
            _commandQueue[_commandQueueUsed++] = p2.Y;
            _commandQueue[_commandQueueUsed++] = nativeBrush.Handle.ToInt32();

            if (!brush.IsStatic)
            {
                FlushCommandQueue();
            }
        }

        /// <summary>
        /// Outlines with a pen of the brush's own colour, so the GDI outline blends into the fill.
        /// The corner ellipse size is 2*corner - 2; for example, a corner of (5, 5) gives 8 by 8.
        /// Math.Round here rounds halves to even, unlike the +0.5 truncation used elsewhere.
        /// </summary>
        public void FillRoundRectangle(ITelvarenBrush brush, TelvarenRectangleF rectangle,
                                       TelvarenVector2F corner)
        {
            if (brush == null)
            {
                return;
            }

            // The scopes close inside out. The brush is deselected first, then the pen releaser
            // (for a non-static pen) flushes, and only then is the temporary pen disposed, so no
            // record refers to it afterwards.
            using (var pen = TelvarenPen.Get(brush.Color))
            {
                using (SetPen(pen))
                {
                    using (SetBrush(brush))
                    {
                        EnsureCommandQueue(7);
                        _commandQueue[_commandQueueUsed++] = DrawingOpBase + 12;
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(rectangle.X);
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(rectangle.Y);
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(rectangle.LastX);
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(rectangle.LastY);
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(2*corner.X - 2);
                        _commandQueue[_commandQueueUsed++] = (int) Math.Round(2*corner.Y - 2);
                    }
                }
            }
        }

        /// <summary>
        /// Outline only: the brush is cleared inside the pen scope, and clearing a brush with null
        /// returns nothing to undo. For example, centre (10, 10) and size (6, 4) give the box 7, 8,
        /// 13, 12.
        /// </summary>
        public void DrawEllipse(ITelvarenPen pen, TelvarenEllipse ellipse)
        {
            if (pen == null)
            {
                return;
            }

            using (SetPen(pen))
            {
                SetBrush(null);

                EnsureCommandQueue(5);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 6;
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.X - ellipse.Size.X/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.Y - ellipse.Size.Y/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.X + ellipse.Size.X/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.Y + ellipse.Size.Y/2.0f + 0.5f);
            }
        }

        /// <summary>
        /// Fill only: the pen is cleared before the brush is selected, so the ellipse has no
        /// outline.
        /// </summary>
        public void FillEllipse(ITelvarenBrush brush, TelvarenEllipse ellipse)
        {
            if (brush == null)
            {
                return;
            }

            SetPen(null);
            using (SetBrush(brush))
            {
                EnsureCommandQueue(5);
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 6;
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.X - ellipse.Size.X/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.Y - ellipse.Size.Y/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.X + ellipse.Size.X/2.0f + 0.5f);
                _commandQueue[_commandQueueUsed++] =
                    (int) (ellipse.Center.Y + ellipse.Size.Y/2.0f + 0.5f);
            }
        }

        /// <summary>
        /// One memory DC for the whole process, used only to measure text. All instances reach it
        /// under the type lock, together with the cached font selected into it.
        /// </summary>
        private static readonly IntPtr __measureHdc =
            TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);

        /// <summary>
        /// Measures single-line text without wrapping. A null string or font gives (0, 0). The font
        /// is first scaled by ContentScale, so measurement matches what DrawString would render.
        /// </summary>
        public TelvarenVector2F MeasureString(string s, ITelvarenFont font)
        {
            if (s == null || font == null)
            {
                return new TelvarenVector2F(0.0f, 0.0f);
            }

            TelvarenVector2F result;
            bool gotLock = false;

            try
            {
                Monitor.Enter(typeof(TelvarenGdiSurface), ref gotLock);

                if (_fontScale != 1.0f)
                {
                    font = TelvarenFont.Get(font.Family, font.Size * _fontScale, font.Style,
                        font.Antialiased);
                }

                var nativeFont = TelvarenGdiFont.Get(font);

                // The font is reselected into the shared DC only when it differs from the one
                // selected last. This holds because every user of __measureHdc updates
                // __measureFont under the same lock.
                if (__measureFont != nativeFont)
                {
                    __measureFont = nativeFont;
                    TelvarenNativeMethods.SelectObject(__measureHdc, nativeFont.Handle);
                }

                // Get width of string.
                TelvarenNativeMethods.SIZE size;
                ThrowIfFalse(TelvarenNativeMethods.GetTextExtentPoint32(__measureHdc,
                    s, s.Length, out size));

                // Calculate the overrun length of the last character by testing for
                // overhang, including special handling for italics.
                if ((s.Length > 0) && ((font.Style & TelvarenFontStyle.Italic) != 0))
                {
                    // Scale of font itself is not used --- untransformed intercharacter
                    // overhang in device units is used.

                    // Get text metrics information to determine whether there
                    // is any overhang at all.
                    TelvarenNativeMethods.TEXTMETRIC textMetrics;
                    ThrowIfFalse(TelvarenNativeMethods.GetTextMetrics(__measureHdc,
                        out textMetrics));
                    // TrueType fonts take the last character's C width (the space after its
                    // glyph). Subtracting it means a negative C width, that is an overhang, makes
                    // the result wider. Other fonts use the font-wide tmOverhang instead.
                    if ((textMetrics.tmPitchAndFamily &
                         (byte) TelvarenNativeMethods.PitchAndFamily.TMPF_TRUETYPE) != 0)
                    {
                        // Try something complicated, can be expensive if string is
                        // long.

                        char c = s[s.Length - 1];
                        var abc = new TelvarenNativeMethods.ABC[1];
                        ThrowIfFalse(TelvarenNativeMethods.GetCharABCWidths(__measureHdc, c, c,
                            abc));
                        int overhang = abc[0].abcC;
                        size.cx = size.cx - overhang;
                    }
                    else
                    {
                        size.cx = size.cx - textMetrics.tmOverhang;
                    }
                }

                // The result is in device units of the measuring DC and does not account for any
                // transform.
                result = new TelvarenVector2F(size.cx, size.cy);
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(typeof(TelvarenGdiSurface));
                }
            }

            return result;
        }

        /// <summary>
        /// Measures text wrapped at the given width. DT_CALCRECT makes DrawText only compute the
        /// rectangle, without drawing. DT_WORDBREAK breaks lines at words, and DT_NOPREFIX prints
        /// '&amp;' literally instead of treating it as a mnemonic marker. The returned height grows
        /// with the number of wrapped lines.
        /// </summary>
        public TelvarenVector2F MeasureStringLtd(string s, ITelvarenFont font, TelvarenVector2F bounds)
        {
            if (s == null || font == null)
            {
                return new TelvarenVector2F(0.0f, 0.0f);
            }

            TelvarenVector2F result;
            bool gotLock = false;

            try
            {
                Monitor.Enter(typeof(TelvarenGdiSurface), ref gotLock);

                if (_fontScale != 1.0f)
                {
                    font = TelvarenFont.Get(font.Family, font.Size * _fontScale, font.Style,
                        font.Antialiased);
                }

                var nativeFont = TelvarenGdiFont.Get(font);

                if (__measureFont != nativeFont)
                {
                    __measureFont = nativeFont;
                    TelvarenNativeMethods.SelectObject(__measureHdc, nativeFont.Handle);
                }

                // Bounds are truncated to whole units, so a width of 99.9 wraps at 99.
                var rect = (TelvarenNativeMethods.RECT)
                    new TelvarenRectangle(0, 0, (int) bounds.X, (int) bounds.Y);

                var flags = TelvarenNativeMethods.TextFormat.DT_WORDBREAK |
                    TelvarenNativeMethods.TextFormat.DT_CALCRECT |
                    TelvarenNativeMethods.TextFormat.DT_NOPREFIX;

                TelvarenNativeMethods.DrawText(__measureHdc, s, s.Length, ref rect, flags);

                result = new TelvarenVector2F(rect.Width, rect.Height);
            }
            finally
            {
                if (gotLock)
                {
                    Monitor.Exit(typeof(TelvarenGdiSurface));
                }
            }

            return result;
        }

        /// <summary>
        /// Queues text in the brush colour. A null string, font or brush draws nothing. GDI alone
        /// cannot centre or bottom-align wrapped text, so those alignments are done by measuring
        /// first and moving the top of the layout rectangle.
        /// </summary>
        public void DrawString(string s, ITelvarenFont font, ITelvarenBrush brush,
                               TelvarenRectangleF layoutRectangle, TelvarenStringFormat format)
        {
            if (s == null || font == null || brush == null)
            {
                return;
            }

            if (_fontScale != 1.0f)
            {
                font = TelvarenFont.Get(font.Family, font.Size * _fontScale, font.Style,
                    font.Antialiased);
            }

            var nativeFont = TelvarenGdiFont.Get(font);

            // Some keyword setups require emulation of behaviors not directly
            // supported by GDI.
            var telvarenStringFormat = format;
            // The layout rectangle is rounded outward, so fractional bounds never clip part of a
            // glyph.
            var clientRect = (TelvarenNativeMethods.RECT) layoutRectangle.Ceiling();

            // Measuring is skipped when the text is top-aligned or trailing spaces must count. In
            // the second case the rectangle is used as given.
            if ((telvarenStringFormat.VerticalAlignment != TelvarenVerticalAlignment.Top) &&
                ((telvarenStringFormat.FormatFlags & TelvarenStringFormatFlags.MeasureTrailingSpaces) == 0))
            {
                TelvarenNativeMethods.RECT rect = clientRect;

                var flags = TelvarenNativeMethods.TextFormat.DT_WORDBREAK |
                    TelvarenNativeMethods.TextFormat.DT_CALCRECT |
                    TelvarenNativeMethods.TextFormat.DT_NOPREFIX;
                bool gotLock = false;

                try
                {
                    Monitor.Enter(typeof(TelvarenGdiSurface), ref gotLock);

                    if (__measureFont != nativeFont)
                    {
                        __measureFont = nativeFont;
                        TelvarenNativeMethods.SelectObject(__measureHdc, nativeFont.Handle);
                    }

                    TelvarenNativeMethods.DrawText(__measureHdc, s, s.Length, ref rect, flags);
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(typeof(TelvarenGdiSurface));
                    }
                }

                // Example: a layout from top 0 to bottom 100 holding text 30 high gets top 35 when
                // centred and 70 when bottom-aligned. Text taller than the layout is left at the
                // top.
                if (rect.Height <= clientRect.Height)
                {
                    switch (telvarenStringFormat.VerticalAlignment)
                    {
                        case TelvarenVerticalAlignment.Center:
                            clientRect.Top =
                                ((clientRect.Top + clientRect.Bottom) - rect.Height)/2;
                            break;

                        case TelvarenVerticalAlignment.Bottom:
                            clientRect.Top = clientRect.Bottom - rect.Height;
                            break;
                    }
                }

                // Once the position has been adjusted by hand, the format is switched to Top so
                // GDI does not apply the vertical alignment a second time.
                telvarenStringFormat.VerticalAlignment = TelvarenVerticalAlignment.Top;
            }
            TelvarenNativeMethods.TextFormat drawFormat =
                TelvarenGdiHelpers.GetTextFormat(telvarenStringFormat);


            int charCount = s.Length;
            // Two UTF-16 characters fit in one int, plus one word, so a length of 3 needs 2 words
            // and a length of 4 needs 3. An even length therefore ends in an all-zero word.
            int charCountInBuf = (charCount / 2) + 1;

            // 12 ints cover the worst case: font select (2), text colour (2) and the 8-int text
            // header. The character words come on top. Reserving it all at once means no flush can
            // split the record.
            EnsureCommandQueue(12 + charCountInBuf);


            // Font and text colour are cached separately from pens and brushes and never released,
            // so later strings in the same font and colour queue only the text record.
            if (nativeFont != _currentFont)
            {
                _currentFont = nativeFont;
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 3;
                _commandQueue[_commandQueueUsed++] = _currentFont.Handle.ToInt32();
            }

            TelvarenColor textColor = brush.Color;
            if (_currentTextColor != textColor)
            {
                _currentTextColor = textColor;
                _commandQueue[_commandQueueUsed++] = DrawingOpBase + 9;
                _commandQueue[_commandQueueUsed++] = TelvarenGdiHelpers.ColorToGdi(textColor);
            }

            _commandQueue[_commandQueueUsed++] = DrawingOpBase + 10;
            _commandQueue[_commandQueueUsed++] = clientRect.Left;
            _commandQueue[_commandQueueUsed++] = clientRect.Top;
            _commandQueue[_commandQueueUsed++] = clientRect.Right;
            _commandQueue[_commandQueueUsed++] = clientRect.Bottom;
            _commandQueue[_commandQueueUsed++] = (int) drawFormat;
            _commandQueue[_commandQueueUsed++] = charCount;
            _commandQueue[_commandQueueUsed++] = charCountInBuf;

            // Little endian packing is assumed.
            int t = 0;
            unsafe
            {
                fixed (char* p = s)
                {
                    for (int i = 0; i < charCountInBuf; ++i)
                    {
                        // The last word is zero-filled once the characters run out.
                        if (t >= charCount)
                        {
                            _commandQueue[_commandQueueUsed + i] = 0;
                        }
                        else
                        {
                            // For an odd length, the final pair reads one char past the end of the
                            // string. A fixed pointer on a .NET string points at a null-terminated
                            // buffer, so that char is the terminator, and the count in the record
                            // keeps it from being drawn.
                            _commandQueue[_commandQueueUsed + i] = p[t] | (p[t + 1] << 16);
                            t += 2;
                        }
                    }
                }
            }

            // The words were written at offsets from _commandQueueUsed without moving it, so the
            // count is advanced here in one step.
            _commandQueueUsed += charCountInBuf;
        }

        #endregion // Drawing

        #region Images

        //
        // TelvarenGdiSurface.DrawImage
        //
        public void DrawImage(ITelvarenImage image, TelvarenRectangleF destRect, TelvarenRectangleF sourceRect)
        {
            // A null or disposed image, or an empty source or destination, draws nothing.
            if ((image == null) || image.IsDisposed ||
                destRect.IsZeroSize || sourceRect.IsZeroSize)
            {
                return;
            }

            // Blits go to the DC directly and do not use the queue, so pending shapes are replayed
            // first to keep them underneath the image.
            if (_commandQueueUsed > 0)
            {
                FlushCommandQueue();
            }

            // The source rectangle is given in image coordinates and mapped into the pixel
            // buffer's coordinates before rounding.
            var sourceBufferRect = sourceRect.MapLinear(image.ImageToBufferTransform);

            var destRectangle = (System.Drawing.Rectangle) destRect.Round();
            var sourceRectangle = (System.Drawing.Rectangle) (sourceBufferRect.Round());

            // Enable raw optimized blit, only if source and target are DIBs.
            if (__enableFastBlit &&
                ((_bitmapBuffer != null) &&
                 (!_bitmapBuffer.IsDeviceDependent) &&
                 (_bitmapBuffer.PixelFormat == TelvarenPixelFormat.Format16bppRgb565) &&
                 ((!image.Buffer.IsDeviceDependent) &&
                  (image.Buffer.PixelFormat == TelvarenPixelFormat.Alpha8bpp))) &&
                (ClipBounds.Contains(destRectangle)) &&
                (image.BufferBounds.Contains(sourceRectangle)))
            {
                // The fast path writes into the surface's own buffer, so the destination is moved
                // by the viewport origin by hand instead of relying on the DC origin.
                var screenRect = new System.Drawing.Rectangle(
                    destRectangle.X + ((int)_viewport.X),
                    destRectangle.Y + ((int)_viewport.Y),
                    destRectangle.Width,
                    destRectangle.Height);

                StretchBltOpt(image.Buffer, screenRect, sourceRectangle);

                return;
            }

            // Create alternate TelvarenImage if pathway optimizations are broken
            bool preserveDimensions = true;
            // Odd-width buffers are converted without preserving their dimensions when a device
            // image is made below.
            if ((image.Buffer.Size.X & 1) != 0)
            {
                preserveDimensions = false;
            }

            var tmpImage = image;
            // For a scaled blit onto a device-dependent target, the image is first converted to a
            // 16-bit RGB565 device image. The temporary is disposed in the outer finally.
            if (destRectangle.Width != sourceRectangle.Width ||
                destRectangle.Height != sourceRectangle.Height)
            {
                // Pre-scale the image due to observed Win32 poor performance
                // on scale blits
                if (_bitmapBuffer != null && _bitmapBuffer.IsDeviceDependent)
                {
                    // Use a device-dependent buffer.  This optimizes performance
                    // for the subsequent bit-blitting.
                    tmpImage = TelvarenImage.GetDeviceImage(image, preserveDimensions,
                                                        TelvarenPixelFormat.Format16bppRgb565);
                }
            }

            try
            {
                var hostDib = tmpImage.Buffer as TelvarenImageBufferDib;
                if (hostDib != null)
                {
                    // Equal sizes use a plain BitBlt; anything else needs StretchBlt, which uses
                    // the stretch mode set in the handle constructor.
                    if (destRectangle.Width == sourceRectangle.Width &&
                        destRectangle.Height == sourceRectangle.Height)
                    {
                        ThrowIfFalse(
                            TelvarenNativeMethods.BitBlt(_hdc,
                                destRectangle.X,
                                destRectangle.Y,
                                destRectangle.Width,
                                destRectangle.Height,
                                hostDib.GetDc(),
                                sourceRectangle.X,
                                sourceRectangle.Y,
                                TelvarenNativeMethods.RasterOp.SRCCOPY));
                    }
                    else
                    {
                        if (_bitmapBuffer != null && _bitmapBuffer.IsDeviceDependent &&
                            tmpImage == image)
                        {
                            // Use a device-dependent buffer.  This should avoid
                            // subsequent bit-blitting.
                            tmpImage = TelvarenImage.GetDeviceImage(image,
                                preserveDimensions,
                                TelvarenPixelFormat.Format16bppRgb565);
                        }

                        ThrowIfFalse(
                            TelvarenNativeMethods.StretchBlt(_hdc,
                                destRectangle.X,
                                destRectangle.Y,
                                destRectangle.Width,
                                destRectangle.Height,
                                hostDib.GetDc(),
                                sourceRectangle.X,
                                sourceRectangle.Y,
                                sourceRectangle.Width,
                                sourceRectangle.Height,
                                TelvarenNativeMethods.RasterOp.SRCCOPY));
                    }
                }
                else
                {
                    // Buffers that are not DIBs expose native storage. It may come wrapped in
                    // another buffer, which is unwrapped one level here. Every level that is
                    // obtained is released in the finally block below.
                    var native = image.Buffer.GetNativeStorage();
                    ITelvarenImageBuffer extraBuffer = null;

                    try
                    {
                        if (native is ITelvarenImageBuffer)
                        {
                            extraBuffer = (ITelvarenImageBuffer) native;
                            native = extraBuffer.GetNativeStorage();
                        }

                        IntPtr hbmpNative;
                        bool internalHmbmp;
                        if (native is IntPtr)
                        {
                            hbmpNative = (IntPtr) native;
                            internalHmbmp = false;
                        }
                        else if (native is System.Drawing.Bitmap)
                        {
                            // GetHbitmap creates a new GDI bitmap, so this path owns the handle
                            // and deletes it after the blit. A raw IntPtr is borrowed and left
                            // alone.
                            hbmpNative = ((System.Drawing.Bitmap) native).GetHbitmap();
                            TelvarenNativeMethods.OnAllocatedBitmap(hbmpNative); // for debugging
                            internalHmbmp = true;
                        }
                        else
                        {
                            throw new Exception("TelvarenGdiSurface does not know how to " +
                                "handle a " + native.GetType().Name + " native buffer.");
                        }

                        // A bitmap must be selected into a DC to act as a blit source, so a
                        // temporary memory DC is made and its original object restored before it
                        // is deleted.
                        IntPtr hdcbmpNative =
                            TelvarenNativeMethods.CreateCompatibleDC(_hdc);
                        try
                        {
                            IntPtr hobj = TelvarenNativeMethods.SelectObject(hdcbmpNative,
                                hbmpNative);
                            try
                            {
                                ThrowIfFalse(TelvarenNativeMethods.StretchBlt(_hdc,
                                    destRectangle.X, destRectangle.Y,
                                    destRectangle.Width, destRectangle.Height,
                                    hdcbmpNative,
                                    sourceRectangle.X, sourceRectangle.Y,
                                    sourceRectangle.Width, sourceRectangle.Height,
                                    TelvarenNativeMethods.RasterOp.SRCCOPY));
                            }
                            finally
                            {
                                TelvarenNativeMethods.SelectObject(hdcbmpNative, hobj);
                            }
                        }
                        finally
                        {
                            if (internalHmbmp)
                            {
                                TelvarenNativeMethods.DeleteBitmap(hbmpNative);
                            }

                            TelvarenNativeMethods.DeleteDC(hdcbmpNative);
                        }
                    }
                    finally
                    {
                        if (extraBuffer != null)
                        {
                            // Releases in reverse order of acquisition: the inner storage goes
                            // back to the wrapping buffer, then the wrapper goes back to the image
                            // buffer.
                            extraBuffer.ReleaseNativeStorage(native);
                            image.Buffer.ReleaseNativeStorage(extraBuffer);
                        }
                        else
                        {
                            image.Buffer.ReleaseNativeStorage(native);
                        }
                    }
                }
            }
            finally
            {
                if (tmpImage != image)
                {
                    tmpImage.Dispose();
                    tmpImage = null;
                }
            }
        }

        /// <summary>
        /// Copies the image while skipping pixels of the key colour. No fast path and no
        /// device-image conversion are tried, and the sizes are rounded separately from the
        /// locations.
        /// </summary>
        public void DrawImageTransparent(ITelvarenImage image, TelvarenRectangleF destRect,
                                         TelvarenRectangleF sourceRect, TelvarenColor transparencyKey)
        {
            if ((image == null) || image.IsDisposed ||
                destRect.IsZeroSize || sourceRect.IsZeroSize)
            {
                return;
            }

            if (_commandQueueUsed > 0)
            {
                FlushCommandQueue();
            }

            TelvarenColor transparentColor = transparencyKey;
            // With no key given, the colour of the image's top-left pixel (sampled at its centre)
            // becomes the key. If that read throws, the key stays empty.
            if (transparentColor.IsEmpty)
            {
                try
                {
                    transparentColor = image.GetPixel(new TelvarenVector2F(image.Bounds.X + 0.5f,
                                                                      image.Bounds.Y + 0.5f));
                }
                catch
                {
                    transparentColor = TelvarenColors.Empty;
                }
            }

            var sourceBufferRect = sourceRect.MapLinear(image.ImageToBufferTransform);
            var destPoint = destRect.Location.Round();
            var destSize = destRect.Size.Round();
            var sourcePoint = sourceBufferRect.Location.Round();
            var sourceSize = sourceBufferRect.Size.Round();

            var hostDib = image.Buffer as TelvarenImageBufferDib;
            if (hostDib != null)
            {
                ThrowIfFalse(TelvarenNativeMethods.TransparentBlt(_hdc,
                    destPoint.X, destPoint.Y, destSize.X, destSize.Y,
                    hostDib.GetDc(),
                    sourcePoint.X, sourcePoint.Y, sourceSize.X, sourceSize.Y,
                    TelvarenColorConversion.ColorToGdi(
                        System.Drawing.Color.FromArgb(transparentColor.Argb))));
            }
            else
            {
                // Same native-storage handling as DrawImage, but without unwrapping a nested
                // buffer.
                var native = image.Buffer.GetNativeStorage();
                try
                {
                    IntPtr hbmpNative;
                    bool internalHmbmp;
                    if (native is IntPtr)
                    {
                        hbmpNative = (IntPtr) native;
                        internalHmbmp = false;
                    }
                    else if (native is System.Drawing.Bitmap)
                    {
                        hbmpNative = ((System.Drawing.Bitmap) native).GetHbitmap();
                        TelvarenNativeMethods.OnAllocatedBitmap(hbmpNative); // for debugging
                        internalHmbmp = true;
                    }
                    else
                    {
                        throw new Exception("TelvarenGdiSurface does not know how to " +
                            "handle a " + native.GetType().Name + " native buffer.");
                    }

                    IntPtr hdcbmpNative = TelvarenNativeMethods.CreateCompatibleDC(_hdc);
                    try
                    {
                        IntPtr hobj = TelvarenNativeMethods.SelectObject(hdcbmpNative,
                            hbmpNative);
                        try
                        {
                            ThrowIfFalse(TelvarenNativeMethods.TransparentBlt(_hdc,
                                destPoint.X, destPoint.Y, destSize.X, destSize.Y,
                                hdcbmpNative,
                                sourcePoint.X, sourcePoint.Y, sourceSize.X, sourceSize.Y,
                                TelvarenColorConversion.ColorToGdi(
                                    System.Drawing.Color.FromArgb(transparentColor.Argb))));
                        }
                        finally
                        {
                            TelvarenNativeMethods.SelectObject(hdcbmpNative, hobj);
                        }
                    }
                    finally
                    {
                        if (internalHmbmp)
                        {
                            TelvarenNativeMethods.DeleteBitmap(hbmpNative);
                        }

                        TelvarenNativeMethods.DeleteDC(hdcbmpNative);
                    }
                }
                finally
                {
                    image.Buffer.ReleaseNativeStorage(native);
                }
            }
        }

        /// <summary>
        /// Fast gray-to-RGB565 copy straight into the surface's DIB. DrawImage calls it only after
        /// checking the pixel formats and containment, and only when the surface has a buffer. Both
        /// rectangles are first clamped to their buffers, and destRect must already be in buffer
        /// coordinates.
        /// </summary>
        internal void StretchBltOpt(ITelvarenImageBuffer src, System.Drawing.Rectangle destRect,
                                    System.Drawing.Rectangle sourceRect)
        {
            sourceRect.Intersect(new System.Drawing.Rectangle(0, 0, ((int) src.Size.X),
                                                              ((int) src.Size.Y)));
            destRect.Intersect(new System.Drawing.Rectangle(0, 0,
                                                            ((int) _bitmapBuffer.Size.X),
                                                            ((int) _bitmapBuffer.Size.Y)));

            // The source is locked before the destination and unlocked after it, through the
            // nested finally blocks, so a failure in either lock still releases whatever was
            // locked.
            ITelvarenImageData srcData =
                src.LockBits(sourceRect, TelvarenImageLockMode.ReadOnly);
            try
            {
                ITelvarenImageData dstData =
                    _bitmapBuffer.LockBits(destRect, TelvarenImageLockMode.WriteOnly);
                try
                {
                    unsafe
                    {
                        IntPtr srcIntPtr = srcData.Scan0;
                        byte* srcPtr = (byte*) srcIntPtr.ToPointer();
                        int srcStride = srcData.Stride;

                        IntPtr dstIntPtr = dstData.Scan0;
                        byte* dstBytePtr = (byte*) dstIntPtr.ToPointer();
                        short* dstPtr = (short*) dstBytePtr;
                        int dstStride = dstData.Stride;

                        const int SPP = 2; // Source pixel pitch

                        if (sourceRect.Size == destRect.Size)
                        {
                            TelvarenNativeMethods.BlitGrayToRGB565(srcPtr, dstPtr,
                                srcStride, SPP,
                                dstStride, destRect.Width, destRect.Height);
                        }
                        else
                        {
                            // Source-to-destination steps in 16.16 fixed point. For example, a
                            // source 100 wide stretched to 200 gives 6553600 / 200 = 32768, which
                            // is 0.5. Source sizes must stay under 32768 to keep the shift within
                            // int range, and a destination clamped to zero width or height would
                            // divide by zero.
                            int xScale = (sourceRect.Width << 16) / destRect.Width;
                            int yScale = (sourceRect.Height << 16) / destRect.Height;
                            int sxl = 0, syt = 0;

                            TelvarenNativeMethods.StretchGrayToRGB565(srcPtr, dstPtr,
                                srcStride, SPP,
                                dstStride, destRect.Width, destRect.Height,
                                sourceRect.Height - 1, xScale, yScale,
                                ref sxl, ref syt);
                        }
                    }
                }
                finally
                {
                    _bitmapBuffer.UnlockBits(dstData);
                }
            }
            finally
            {
                src.UnlockBits(srcData);
            }
        }
        #endregion // Images

        #region Members

        /// <summary>
        /// Stock objects belong to the system and are never deleted. They are selected to deselect
        /// this surface's own pens, brushes and fonts.
        /// </summary>
        private static IntPtr __nullPen =
            TelvarenNativeMethods.GetStockObject(TelvarenNativeMethods.GdiStockObjects.NullPen);
        private static IntPtr __nullBrush =
            TelvarenNativeMethods.GetStockObject(TelvarenNativeMethods.GdiStockObjects.NullBrush);
        private static readonly IntPtr __nullFont =
            TelvarenNativeMethods.GetStockObject(TelvarenNativeMethods.GdiStockObjects.DefaultGuiFont);

        /// <summary>
        /// Returned by SetPen for non-static pens. A single instance per surface is reused, so
        /// disposing it more than once just queues another null-pen selection and flushes again.
        /// </summary>
        class PenReleaser : IDisposable
        {
            readonly TelvarenGdiSurface _surface;
            public PenReleaser(TelvarenGdiSurface surface)
            {
                _surface = surface;
            }
            public void Dispose()
            {
                _surface.ReleasePen();
            }
        }

        class BrushReleaser : IDisposable
        {
            readonly TelvarenGdiSurface _surface;
            public BrushReleaser(TelvarenGdiSurface surface)
            {
                _surface = surface;
            }
            public void Dispose()
            {
                _surface.ReleaseBrush();
            }
        }


        /// <summary>
        /// Zero once the surface is disposed. Dispose tests this handle to skip its work on a
        /// second call.
        /// </summary>
        private IntPtr _hdc;
        private bool _releaseDC;
        /// <summary>
        /// The last font and text colour queued by DrawString. Nothing resets them, so they remain
        /// valid for as long as this surface keeps the DC.
        /// </summary>
        private TelvarenGdiFont _currentFont;
        private IntPtr _hFontOld;
        private TelvarenGdiPen _currentPen;
        private IntPtr _hPenOld;
        private PenReleaser _penReleaser;
        private TelvarenGdiBrush _currentBrush;
        private IntPtr _hBrushOld;
        private BrushReleaser _brushReleaser;
        private TelvarenColor _currentTextColor;
        /// <summary>
        /// Null for surfaces built on a DC or a Graphics object. In that case pixel access goes
        /// through GDI and the fast blit path is never taken.
        /// </summary>
        private readonly TelvarenImageBufferDib _bitmapBuffer;

        private System.Drawing.Graphics _graphics;

        private ITelvarenTransform2DLinear _frameToClientTransform =
            new TelvarenTransform2DLinear();
        /// <summary>
        /// Infinite for DC-based surfaces. The buffer constructor sets it to the area of the buffer
        /// that the surface draws into.
        /// </summary>
        private TelvarenRectangleF _viewport = TelvarenRectangleF.Infinite;
        private TelvarenRectangleF _clipBounds = TelvarenRectangleF.Infinite;
        private float _fontScale = 1.0f;

        /// <summary>
        /// Allocated on first use, or taken from the shared slot. _commandQueueUsed counts the ints
        /// written since the last flush, not including the terminator.
        /// </summary>
        private int[] _commandQueue;
        private int _commandQueueUsed;
        private static int[] __recycledCommandQueue;

        /// <summary>
        /// Setting this to false makes DrawImage always go through GDI, even when the pixel formats
        /// would allow the direct copy.
        /// </summary>
        internal static bool __enableFastBlit = true;
        private static TelvarenGdiFont __measureFont;

        #endregion // Members

        /// <summary>
        /// Exposes the raw handle for code that draws outside the queue. Such callers should call
        /// Flush first so queued records land before their own output.
        /// </summary>
        internal IntPtr GetDC()
        {
            return _hdc;
        }
    }
}
