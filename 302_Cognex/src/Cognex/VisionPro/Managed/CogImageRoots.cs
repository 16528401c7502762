using System;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The root of an 8-bit image: pixels that live in a buffer of the caller's (Initialize: its first pixel, its
    /// stride in pixels, and an object that owns the buffer, kept alive with the root), or, for a copy, in memory of
    /// its own. No part held this class; images take a root's pixels with SetRoot/SetRoots.
    /// </summary>
    public class CogImage8Root : ICogImage8RootBuffer
    {
        private readonly CogImageRootBuffer mBuffer;

        public CogImage8Root() { mBuffer = new CogImageRootBuffer(1); }

        /// <summary>A copy of other whose pixels are its own.</summary>
        public CogImage8Root(CogImage8Root other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mBuffer = new CogImageRootBuffer(other.mBuffer);
        }

        public int Width { get { return mBuffer.Width; } }
        public int Height { get { return mBuffer.Height; } }

        public void Initialize(int width, int height, IntPtr scan0, int stride, IDisposable disposable) { mBuffer.Initialize(width, height, scan0, stride, disposable); }

        public void GetRawPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage8PixelMemory pixelMemory)
        {
            pixelMemory = mBuffer.Window(x, y, width, height);
        }
    }

    /// <summary>The root of a 16-bit image, as CogImage8Root is of an 8-bit one.</summary>
    public class CogImage16Root : ICogImage16RootBuffer
    {
        private readonly CogImageRootBuffer mBuffer;

        public CogImage16Root() { mBuffer = new CogImageRootBuffer(2); }

        /// <summary>A copy of other whose pixels are its own.</summary>
        public CogImage16Root(CogImage16Root other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mBuffer = new CogImageRootBuffer(other.mBuffer);
        }

        public int Width { get { return mBuffer.Width; } }
        public int Height { get { return mBuffer.Height; } }

        public void Initialize(int width, int height, IntPtr scan0, int stride, IDisposable disposable) { mBuffer.Initialize(width, height, scan0, stride, disposable); }

        public void GetRawPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage16PixelMemory pixelMemory)
        {
            pixelMemory = mBuffer.Window(x, y, width, height);
        }
    }
}

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>The pixels of a root: a caller's buffer, or (after a copy) an array of its own.</summary>
    internal sealed class CogImageRootBuffer
    {
        private readonly int mElementSize;
        private int mWidth, mHeight, mStride;
        private IntPtr mScan0;
        private IDisposable mOwner;
        private byte[] mOwn;

        internal CogImageRootBuffer(int elementSize) { mElementSize = elementSize; }

        internal CogImageRootBuffer(CogImageRootBuffer other)
        {
            mElementSize = other.mElementSize;
            mWidth = other.mWidth;
            mHeight = other.mHeight;
            mStride = other.mWidth;
            if (other.mOwn == null && other.mScan0 == IntPtr.Zero) return;
            int rowBytes = mWidth * mElementSize;
            mOwn = new byte[rowBytes * mHeight];
            using (CogRootPixelMemory m = other.Window(0, 0, mWidth, mHeight))
                for (int y = 0; y < mHeight; y++)
                    Marshal.Copy(IntPtr.Add(m.Scan0, y * m.Stride * mElementSize), mOwn, y * rowBytes, rowBytes);
        }

        internal int Width { get { return mWidth; } }
        internal int Height { get { return mHeight; } }

        internal void Initialize(int width, int height, IntPtr scan0, int stride, IDisposable disposable)
        {
            if (width <= 0 || height <= 0) throw new ArgumentOutOfRangeException(width <= 0 ? nameof(width) : nameof(height));
            if (scan0 == IntPtr.Zero) throw new ArgumentNullException(nameof(scan0));
            if (stride < width) throw new ArgumentOutOfRangeException(nameof(stride));
            mWidth = width; mHeight = height; mScan0 = scan0; mStride = stride; mOwner = disposable; mOwn = null;
        }

        /// <summary>The window (x, y, width, height) of the pixels; disposing it unpins an own array.</summary>
        internal CogRootPixelMemory Window(int x, int y, int width, int height)
        {
            if (mOwn == null && mScan0 == IntPtr.Zero) throw new InvalidOperationException("The root holds no pixels.");
            if (width <= 0 || height <= 0 || x < 0 || y < 0 || x + width > mWidth || y + height > mHeight)
                throw new ArgumentOutOfRangeException(nameof(width));
            int offset = (y * mStride + x) * mElementSize;
            if (mOwn == null) return new CogRootPixelMemory(IntPtr.Add(mScan0, offset), width, height, mStride, default(GCHandle), mOwner);
            GCHandle pin = GCHandle.Alloc(mOwn, GCHandleType.Pinned);
            return new CogRootPixelMemory(IntPtr.Add(pin.AddrOfPinnedObject(), offset), width, height, mStride, pin, null);
        }
    }

    /// <summary>A window of a root's pixels (Stride counted in pixels).</summary>
    internal sealed class CogRootPixelMemory : ICogImage8PixelMemory, ICogImage16PixelMemory
    {
        private IntPtr mScan0;
        private readonly int mWidth, mHeight, mStride;
        private GCHandle mPin;
        private readonly object mOwner;

        internal CogRootPixelMemory(IntPtr scan0, int width, int height, int stride, GCHandle pin, object owner)
        {
            mScan0 = scan0; mWidth = width; mHeight = height; mStride = stride; mPin = pin; mOwner = owner;
        }

        public int Width { get { return mWidth; } }
        public int Height { get { return mHeight; } }
        public int Stride { get { return mStride; } }

        public IntPtr Scan0
        {
            get
            {
                if (mScan0 == IntPtr.Zero) throw new ObjectDisposedException("pixel memory");
                return mScan0;
            }
        }

        public void Dispose()
        {
            mScan0 = IntPtr.Zero;
            if (mPin.IsAllocated) mPin.Free();
            GC.KeepAlive(mOwner);
        }
    }
}
