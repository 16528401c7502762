namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.ExceptionServices;

    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Exceptions.Internal;
    using Cognex.VisionPro.CalibFix.Internal;

    /// <summary>
    /// Used to serialize a pixel buffer
    /// </summary>
    [Serializable, CogDocNone]
    internal class CogPersistedPixelData : ISerializable
    {
        // Fields to actually serialize:
        // pixel array
        // width
        // height

        int _width;
        /// <summary>
        /// Width and height together give the pixel count used to infer bytes per pixel from the
        /// element count in _pixels.
        /// </summary>
        int _height;
        Array _pixels;

        // Special constructor for serialization needs
        protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
        {
            _width = info.GetInt32("Width");
            _height = info.GetInt32("Height");
            _pixels = (Array)info.GetValue("PixelData", typeof(Array));
        }

        public VarEnum VarType
        {
            get
            {
                // If either dimension is zero, the element size cannot be inferred, so the getter
                // falls through to one byte per pixel.
                int pixelSize = _height * _width;
                if (pixelSize != 0)
                {
                    // Integer division gives bytes per pixel. For example, 10x5 with 100
                    // bytes gives 2, which maps to VT_UI2. With 150 bytes the ratio is 3,
                    // which throws.
                    pixelSize = _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType()) / pixelSize;
                    if (pixelSize < 0 || (pixelSize > 1 && pixelSize != 2 && pixelSize != 4))
                    {
                        throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
                    }

                    if (pixelSize == 2)
                    {
                        return VarEnum.VT_UI2;
                    }
                    else if (pixelSize == 4)
                    {
                        return VarEnum.VT_UI4;
                    }
                }

                // Also reached when the ratio is 0 or 1, meaning fewer elements than pixels or
                // exactly one per pixel.
                return VarEnum.VT_UI1;
            }
        }

        // Implement the ISerializable interface:
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Width", _width);
            info.AddValue("Height", _height);
            info.AddValue("PixelData", _pixels);
        }

        /// <summary>
        /// Returns a VarType for the underlying type of a persisted array based on the pixel size (psz).
        /// </summary>
        /// <param name="psz">The size of each individual pixel, in bytes</param>
        /// <returns>The appropriate VarType</returns>
        /// <exception cref="ArrayTypeMismatchException">Thrown when the pixel size is not 0, 1, 2, or 4</exception>
        protected VarEnum VarTypeFromPixelSize(int psz)
        {
            switch (psz)
            {
                // A pixel size of 0 is treated the same as 1 byte, matching the VarType getter's
                // fallback.
                case 0:
                case 1:
                    return VarEnum.VT_UI1;
                case 2:
                    return VarEnum.VT_UI2;
                case 4:
                    return VarEnum.VT_UI4;
                default:
                    throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
            }
        }
    }
}
