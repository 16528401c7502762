/*
 * Carries raw pixel data through .NET serialization as a width, a height and an array stored under
 * the keys Width, Height and PixelData. The deserialization constructor and GetObjectData read and
 * write those same three keys, so renaming one breaks reading data that was already persisted.
 * VarType works out bytes per pixel from the array's total byte size and maps it to an unsigned
 * COM variant type.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [CogDocNone, Serializable]
    internal class CogPersistedPixelData : ISerializable
    {
        private int _width;
        private int _height;
        /// <summary>
        /// Any element type is accepted; VarType measures its size with Marshal.SizeOf rather than
        /// assuming bytes.
        /// </summary>
        private Array _pixels;

        protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
        {
            this._width = info.GetInt32("Width");
            this._height = info.GetInt32("Height");
            this._pixels = (Array) info.GetValue("PixelData", typeof(Array));
        }

        public VarEnum VarType
        {
            get
            {
                int num = this._height * this._width;
                // Returns early for an empty image, which also avoids dividing by zero below.
                if (num == 0)
                {
                    return VarEnum.VT_UI1;
                }
                // Bytes per pixel is the array's byte count divided by the pixel count, for example 200
                // bytes over 10x10 gives 2, which maps to VT_UI2.
                int num2 = this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / num;
                // Integer division truncates, so 150 bytes over 100 pixels gives 1 and maps to
                // VT_UI1, while 300 bytes gives 3 and reaches the throw.
                if (num2 >= 0)
                {
                    if (num2 <= 1)
                    {
                        return VarEnum.VT_UI1;
                    }
                    if (num2 == 2)
                    {
                        return VarEnum.VT_UI2;
                    }
                    if (num2 == 4)
                    {
                        return VarEnum.VT_UI4;
                    }
                }
                throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Width", this._width);
            info.AddValue("Height", this._height);
            info.AddValue("PixelData", this._pixels);
        }

        protected VarEnum VarTypeFromPixelSize(int psz)
        {
            // Same mapping as VarType: 0 and 1 give VT_UI1, 2 gives VT_UI2, 4 gives VT_UI4, and 3,
            // negative values or anything above 4 throw.
            if (psz >= 0)
            {
                if (psz <= 1)
                {
                    return VarEnum.VT_UI1;
                }
                if (psz == 2)
                {
                    return VarEnum.VT_UI2;
                }
                if (psz == 4)
                {
                    return VarEnum.VT_UI4;
                }
            }
            throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
        }
    }
}
