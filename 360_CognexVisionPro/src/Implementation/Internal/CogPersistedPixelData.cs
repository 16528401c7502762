/*
 * Carries the width, height and pixel array of an image through .NET binary serialization under
 * the keys Width, Height and PixelData, and infers a COM variant type from the array's total byte
 * size. VarType computes bytes per pixel from the stored fields, while VarTypeFromPixelSize maps
 * an already known byte size to the same three types.
 */
namespace Cognex.VisionPro.Implementation.Internal {
    [System.Serializable]
    [CogDocNoneAttribute]
    internal class CogPersistedPixelData : System.Runtime.Serialization.ISerializable
    {
        private int _width;

        private int _height;

        private System.Array _pixels;

        protected CogPersistedPixelData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Each key must exist in the stream; a missing one makes the SerializationInfo getters
            // throw.
            this._width = info.GetInt32("Width");
            this._height = info.GetInt32("Height");
            this._pixels = (System.Array)info.GetValue("PixelData", typeof(System.Array));
            return;
        }

        public System.Runtime.InteropServices.VarEnum VarType
        {
            get
            {
                // Bytes per pixel is the array's byte length divided by width times height. For
                // example, 10x10 with 200 bytes gives 2, which is VT_UI2.
                var value = this._height * this._width;
                // A zero width or height skips the division and falls through to VT_UI1.
                if (value != 0) {
                    // Byte size comes from element count times Marshal.SizeOf of the element type,
                    // so a ushort[100] gives 200 bytes. With a negative dimension the result goes
                    // negative, such as 200 / -100 = -2, and is rejected below.
                    var num = this._pixels.Length * System.Runtime.InteropServices.Marshal.SizeOf(this._pixels.GetType().GetElementType()) / value;
                    // Integer division truncates. A ratio of 3, such as 300 bytes for 10x10, is
                    // rejected. A ratio of 0 or 1 yields VT_UI1.
                    if (num < 0 || (num > 1 && num != 2 && num != 4))
                        throw new System.ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");

                    if (num == 2)
                        return System.Runtime.InteropServices.VarEnum.VT_UI2;

                    if (num == 4)
                        return System.Runtime.InteropServices.VarEnum.VT_UI4;
                }

                return System.Runtime.InteropServices.VarEnum.VT_UI1;
            }
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("Width", this._width);
            info.AddValue("Height", this._height);
            info.AddValue("PixelData", this._pixels);
            return;
        }

        protected System.Runtime.InteropServices.VarEnum VarTypeFromPixelSize(int psz)
        {
            // Negative sizes skip every branch and reach the throw, as do 3 and anything above 4;
            // 0 and 1 both map to VT_UI1.
            if (psz >= 0) {
                if (psz <= 1)
                    return System.Runtime.InteropServices.VarEnum.VT_UI1;

                if (psz == 2)
                    return System.Runtime.InteropServices.VarEnum.VT_UI2;

                if (psz == 4)
                    return System.Runtime.InteropServices.VarEnum.VT_UI4;
            }

            throw new System.ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
        }
    }
}
