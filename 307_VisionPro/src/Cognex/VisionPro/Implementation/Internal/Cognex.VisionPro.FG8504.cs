/*
 * Stores a pixel buffer with its width and height so it can be saved and restored through .NET
 * serialization, and maps its bytes per pixel to an unsigned COM variant type of one, two or four
 * bytes. The serialization constructor and GetObjectData use the same three keys, Width, Height
 * and PixelData, so a written object can be read back through them. A COM factory wrapper follows
 * the standard dispose pattern: the public Dispose, Destroy and both branches of Dispose(bool) all
 * call Release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
    [Serializable]
    [CogDocNone()]
    internal class CogPersistedPixelData : ISerializable
    {
        private int _width;
        private int _height;
        private Array _pixels;

        public VarEnum VarType
        {
            get
            {
                // The product is unchecked, so a very large width times height wraps instead of
                // throwing. A zero area skips the division below and yields VT_UI1.
                int num1 = unchecked(this._height * this._width);
                if (num1 != 0)
                {
                    // Bytes per pixel is derived from the array's byte count, e.g. 40 bytes
                    // over 4x5 pixels gives 2, mapped to VT_UI2.
                    int num2 = this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / num1;
                    // Integer division truncates, so 3 bytes over 4 pixels gives 0 and maps to
                    // VT_UI1. A result of 3, or anything above 4, falls through to the exception.
                    switch (num2)
                    {
                        case 0:
                        case 1:
                            return VarEnum.VT_UI1;
                        case 2:
                            return VarEnum.VT_UI2;
                        case 3:
                            break;
                        case 4:
                            return VarEnum.VT_UI4;
                    }
                    throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
                }
                return VarEnum.VT_UI1;
            }
        }

        /// <summary>
        /// These keys must match the ones GetObjectData writes. A missing key makes the
        /// SerializationInfo getters throw.
        /// </summary>
        protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
        {
            this._width = info.GetInt32("Width");
            this._height = info.GetInt32("Height");
            this._pixels = (Array)info.GetValue("PixelData", typeof(Array));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Width", this._width);
            info.AddValue("Height", this._height);
            info.AddValue("PixelData", (object)this._pixels);
        }

        /// <summary>
        /// Uses the same size-to-type mapping as VarType, but takes a byte size per pixel the
        /// caller already knows.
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
                case 3:
                    break;
                case 4:
                    return VarEnum.VT_UI4;
            }
            throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
        }
    }

    [CogDocNone()]
    public partial class ccComFactory : IDisposable
    {
        private unsafe IClassFactory* _ClassFactory;
        private unsafe _GUID* _ComIID;

        private void Destroy()
        {
            Release();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call Release, so an explicit dispose and a non-disposing call behave
            // the same here.
            if (disposing)
            {
                Release();
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector to skip any finalizer for this object once Release has
            // already run.
            GC.SuppressFinalize(this);
        }
    }
}
