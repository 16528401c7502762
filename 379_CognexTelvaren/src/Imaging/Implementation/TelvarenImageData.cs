/*
 * Describes a locked block of pixels: where its first row starts, its width, height, format, the
 * byte step between rows and the lock mode. It only carries the pointer and does not own or free
 * the memory it points into.
 */
using System;

using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.Imaging.Implementation
{
    /// <summary>
    /// Values are fixed at construction; LockBits fills them with a pointer into its bitmap's
    /// memory.
    /// </summary>
    public class TelvarenImageData : ITelvarenImageData
    {
        readonly int _width;
        readonly int _height;
        readonly IntPtr _scan0;
        readonly TelvarenPixelFormat _pixelFormat;
        /// <summary>
        /// Distance in bytes between row starts, which can exceed width times bytes per pixel, e.g.
        /// a subregion locked from a wider image keeps the full image's stride.
        /// </summary>
        readonly int _stride;
        readonly TelvarenImageLockMode _lockMode;

        public TelvarenImageData (int width, int height, IntPtr scan0, TelvarenPixelFormat pixelFormat, int stride, TelvarenImageLockMode lockMode)
        {
            _width = width;
            _height = height;
            _scan0 = scan0;
            _pixelFormat = pixelFormat;
            _stride = stride;
            _lockMode = lockMode;
        }

        /// <summary>
        /// Without a lock mode the data is marked ReadWrite.
        /// </summary>
        public TelvarenImageData (int width, int height, IntPtr scan0, TelvarenPixelFormat pixelFormat, int stride)
            : this (width, height, scan0, pixelFormat, stride, TelvarenImageLockMode.ReadWrite)
        {
        }

        public int Width
        {
            get { return _width; }
        }

        public int Height
        {
            get { return _height; }
        }

        public TelvarenPixelFormat PixelFormat
        {
            get { return _pixelFormat; }
        }

        public IntPtr Scan0
        {
            get { return _scan0; }
        }

        public int Stride
        {
            get { return _stride; }
        }

        public TelvarenImageLockMode LockMode
        {
            get { return _lockMode; }
        }
    }
}
