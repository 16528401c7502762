using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Imports;

namespace Cognex.InSight.Internal.Util
{
    /// <summary>
    /// An 8-bit grey copy of a bitmap (or of a region of it), pinned and wrapped as a native image
    /// until it is disposed.
    /// </summary>
    internal sealed class BitmapBuffer : IDisposable
    {
        private byte[] mPels;
        private GCHandle mPin;
        private IntPtr mImage;

        private BitmapBuffer(byte[] pels, int sizeX, int sizeY)
        {
            mPels = pels;
            mPin = GCHandle.Alloc(mPels, GCHandleType.Pinned);
            NativeImage.CreateFromUnownedBuffer(1, mPin.AddrOfPinnedObject(), sizeX, sizeY, 1, sizeX, ref mImage).ThrowIfFailed();
        }

        /// <summary>The native image handle.</summary>
        public IntPtr Handle
        {
            get { return mImage; }
        }

        public static BitmapBuffer FromBitmap(Bitmap bitmap)
        {
            return FromBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        }

        /// <summary>Copies the region of the bitmap as grey levels (the mean of red, green and blue).</summary>
        public static BitmapBuffer FromBitmap(Bitmap bitmap, Rectangle region)
        {
            region.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            byte[] pels = new byte[region.Width * region.Height];
            BitmapData data = bitmap.LockBits(region, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] row = new byte[region.Width * 4];
                for (int y = 0; y < region.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    for (int x = 0; x < region.Width; x++)
                        pels[y * region.Width + x] = (byte)((row[x * 4] + row[x * 4 + 1] + row[x * 4 + 2]) / 3);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return new BitmapBuffer(pels, region.Width, region.Height);
        }

        public void Dispose()
        {
            if (mImage != IntPtr.Zero)
                NativeImage.Release(ref mImage);
            if (mPin.IsAllocated)
                mPin.Free();
            mPels = null;
        }
    }
}
