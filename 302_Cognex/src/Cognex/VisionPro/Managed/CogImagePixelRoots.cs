using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A window of an in-memory image's pixels, pinned so that callers may read or write it through Scan0 (Stride
    /// is counted in pixels, the image's width). Dispose unpins it; if it was opened for writing, the image then
    /// raises Changed.
    /// </summary>
    internal sealed class CogPinnedPixelMemory : ICogImage8PixelMemory, ICogImage16PixelMemory
    {
        private GCHandle mHandle;
        private IntPtr mScan0;
        private readonly int mWidth, mHeight, mStride;
        private Action mWritten;

        internal CogPinnedPixelMemory(Array plane, int elementSize, int imageWidth, int x, int y, int width, int height, Action written)
        {
            mHandle = GCHandle.Alloc(plane, GCHandleType.Pinned);
            mScan0 = IntPtr.Add(mHandle.AddrOfPinnedObject(), (y * imageWidth + x) * elementSize);
            mWidth = width;
            mHeight = height;
            mStride = imageWidth;
            mWritten = written;
        }

        public int Width { get { return mWidth; } }
        public int Height { get { return mHeight; } }
        public int Stride { get { return mStride; } }

        public IntPtr Scan0
        {
            get
            {
                if (!mHandle.IsAllocated) throw new ObjectDisposedException("pixel memory");
                return mScan0;
            }
        }

        public void Dispose()
        {
            if (!mHandle.IsAllocated) return;
            mHandle.Free();
            mScan0 = IntPtr.Zero;
            Action written = mWritten;
            mWritten = null;
            if (written != null) written();
        }
    }

    /// <summary>The root of an 8-bit grey image held in memory: its pixels, handed out as pinned memory.</summary>
    internal sealed class CogImage8PixelRoot : ICogImage8Root
    {
        private readonly CogImagePixels<byte> mImage;

        internal CogImage8PixelRoot(CogImagePixels<byte> image) { mImage = image; }

        public int Width { get { return mImage.Width; } }
        public int Height { get { return mImage.Height; } }

        public void GetRawPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage8PixelMemory pixelMemory)
        {
            pixelMemory = mImage.PinPixels(dataMode, x, y, width, height);
        }
    }

    /// <summary>The root of a 16-bit grey image held in memory: its pixels, handed out as pinned memory.</summary>
    internal sealed class CogImage16PixelRoot : ICogImage16Root
    {
        private readonly CogImagePixels<ushort> mImage;

        internal CogImage16PixelRoot(CogImagePixels<ushort> image) { mImage = image; }

        public int Width { get { return mImage.Width; } }
        public int Height { get { return mImage.Height; } }

        public void GetRawPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage16PixelMemory pixelMemory)
        {
            pixelMemory = mImage.PinPixels(dataMode, x, y, width, height);
        }
    }
}
