namespace Cognex.VisionPro.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, CogDocNone]
    internal partial class CogPersistedPixelData : ISerializable
    {
        private int _width;
        private int _height;
        private Array _pixels;

        public VarEnum VarType
        {
            get
            {
                // Bytes per pixel is the array's total bytes divided by width times height, e.g. 200
                // bytes over a 10 by 10 image gives 2, so VT_UI2. A zero area skips the
                // division and reports one byte.
                int num = this._height * this._width;
                if (num != 0)
                {
                    // Integer division: a quotient of 0 (fewer bytes than pixels) is treated as
                    // one byte per pixel, and 3 or more than 4 bytes per pixel throw.
                    switch (this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / num)
                    {
                        case 0:
                        case 1:
                            return VarEnum.VT_UI1;

                        case 2:
                            return VarEnum.VT_UI2;

                        case 4:
                            return VarEnum.VT_UI4;
                    }
                    throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
                }
                return VarEnum.VT_UI1;
            }
        }

        /// <summary>
        /// Same size-to-type mapping as VarType, but taking the bytes per pixel directly.
        /// </summary>
        protected VarEnum VarTypeFromPixelSize(int psz)
        {
            switch (psz)
            {
                case 0:
                case 1:
                    return VarEnum.VT_UI1;

                case 2:
                    return VarEnum.VT_UI2;

                case 4:
                    return VarEnum.VT_UI4;
            }
            throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
        }
    }
}
