/*
 * Holds an immutable description of a locked block of pixel memory: its width and height, pixel
 * format, the address of its first row, the row stride and the lock mode it was taken with. All
 * values are set once in the constructor and only read afterwards.
 */
namespace Cognex.Telvaren.Imaging.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    
    public class TelvarenImageData : ITelvarenImageData
    {
        private readonly int _width;
        
        private readonly int _height;
        
        /// <summary>
        /// Address of the first row. Nothing in this class allocates or frees the memory it points
        /// to.
        /// </summary>
        private readonly IntPtr _scan0;
        
        private readonly TelvarenPixelFormat _pixelFormat;
        
        /// <summary>
        /// Byte distance between the starts of consecutive rows. It can be larger than the number
        /// of bytes a row's pixels need, so callers step rows by this value rather than by the
        /// width.
        /// </summary>
        private readonly int _stride;
        
        /// <summary>
        /// Records how the block was locked, so a holder can tell whether the memory was meant for
        /// reading, writing or both.
        /// </summary>
        private readonly TelvarenImageLockMode _lockMode;
        
        public TelvarenImageData(int width, int height, IntPtr scan0, TelvarenPixelFormat pixelFormat, int stride, TelvarenImageLockMode lockMode)
        {
            this._width = width;
            this._height = height;
            this._scan0 = scan0;
            this._pixelFormat = pixelFormat;
            this._stride = stride;
            this._lockMode = lockMode;
        }
        
        /// <summary>
        /// Convenience form that records the lock mode as ReadWrite.
        /// </summary>
        public TelvarenImageData(int width, int height, IntPtr scan0, TelvarenPixelFormat pixelFormat, int stride) : 
                this(width, height, scan0, pixelFormat, stride, TelvarenImageLockMode.ReadWrite)
        {
        }
        
        public int Width
        {
            get
            {
                return this._width;
            }
        }
        
        public int Height
        {
            get
            {
                return this._height;
            }
        }
        
        public TelvarenPixelFormat PixelFormat
        {
            get
            {
                return this._pixelFormat;
            }
        }
        
        public IntPtr Scan0
        {
            get
            {
                return this._scan0;
            }
        }
        
        public int Stride
        {
            get
            {
                return this._stride;
            }
        }
        
        public TelvarenImageLockMode LockMode
        {
            get
            {
                return this._lockMode;
            }
        }
    }
}
