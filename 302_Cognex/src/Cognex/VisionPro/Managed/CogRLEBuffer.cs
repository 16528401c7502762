using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A rectangle of 8-bit pixel values at an offset (X, Y), as regions produce it (ICogRegion.CreateRLE), held in
    /// managed memory. It stands in for the engine's wrapper of the same name (CogRLEBuffer.i.cs), which points into
    /// the native engine that is not rebuilt. The pixels are kept plain; NumRuns counts the runs of equal values
    /// row by row, as the run-length encoding would hold them.
    /// </summary>
    [Serializable]
    public class CogRLEBuffer : CogSerializableChangedEventBase, ICloneable
    {
        public const long SfX = 0x4L;
        public const long SfY = 0x8L;
        public const long SfWidth = 0x10L;
        public const long SfHeight = 0x20L;

        private int mX, mY, mWidth, mHeight;
        private byte[] mPixels = new byte[0];

        public CogRLEBuffer() { }

        /// <summary>A buffer of width x height pixels at (x, y), every pixel value.</summary>
        public CogRLEBuffer(int x, int y, int width, int height, byte value)
        {
            if (width < 0 || height < 0) throw new ArgumentOutOfRangeException(width < 0 ? nameof(width) : nameof(height));
            mX = x; mY = y; mWidth = width; mHeight = height;
            mPixels = new byte[width * height];
            if (value != 0) for (int i = 0; i < mPixels.Length; i++) mPixels[i] = value;
        }

        private CogRLEBuffer(CogRLEBuffer other)
        {
            mX = other.mX; mY = other.mY; mWidth = other.mWidth; mHeight = other.mHeight;
            mPixels = (byte[])other.mPixels.Clone();
        }

        public int X { get { return mX; } }
        public int Y { get { return mY; } }
        public int Width { get { return mWidth; } }
        public int Height { get { return mHeight; } }

        /// <summary>The value at (x, y) in the coordinates of the buffer's offset.</summary>
        public byte GetPixel(int x, int y)
        {
            return mPixels[Index(x, y)];
        }

        public void SetPixel(int x, int y, byte value)
        {
            mPixels[Index(x, y)] = value;
            OnChanged(0);
        }

        /// <summary>The runs of equal values, counted row by row.</summary>
        public int NumRuns
        {
            get
            {
                int runs = 0;
                for (int row = 0; row < mHeight; row++)
                    for (int col = 0; col < mWidth; col++)
                        if (col == 0 || mPixels[row * mWidth + col] != mPixels[row * mWidth + col - 1]) runs++;
                return runs;
            }
        }

        public object Clone() { return new CogRLEBuffer(this); }

        private int Index(int x, int y)
        {
            int col = x - mX, row = y - mY;
            if (col < 0 || row < 0 || col >= mWidth || row >= mHeight)
                throw new ArgumentOutOfRangeException(col < 0 || col >= mWidth ? "x" : "y");
            return row * mWidth + col;
        }
    }
}
