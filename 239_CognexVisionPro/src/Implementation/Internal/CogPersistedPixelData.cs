/*
 * Carries an image's width, height and pixel array through serialization under the keys Width,
 * Height and PixelData, and reads them back in the deserialization constructor. VarType derives a
 * COM element type from the stored bytes per pixel. VarTypeFromPixelSize maps a given pixel size
 * the same way. Both give VT_UI1 for 0 or 1 byte, VT_UI2 for 2 and VT_UI4 for 4, and throw
 * ArrayTypeMismatchException for any other size.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
  [Serializable]
  [CogDocNoneAttribute]
  internal class CogPersistedPixelData : ISerializable
  {
    private int _width;

    private int _height;

    private Array _pixels;

    protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
    {
      _width = info.GetInt32("Width");
      _height = info.GetInt32("Height");
      // Read as a plain Array, so its element type and length decide the bytes-per-pixel figure in
      // VarType.
      _pixels = (Array)info.GetValue("PixelData", typeof(Array));
    }

    public VarEnum VarType
    {
      get
      {
        VarEnum result = VarEnum.VT_UI1;

        // An image with zero width or height skips the size check and reports VT_UI1.
        int num2 = _height * _width;
        if (num2 != 0)
        {
          // Bytes per pixel: a 10 by 20 image with 800 bytes gives 4, so VT_UI4. Zero or one
          // byte per pixel stays VT_UI1.
          int num = _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType()) / num2;
          // Integer division truncates: 3 bytes for 2 pixels gives 1 and stays VT_UI1, while 3
          // bytes for 1 pixel gives 3 and throws.
          if (num < 0 || num > 1)
          {
            if (num == 2)
            {
              result = VarEnum.VT_UI2;
            }
            else if (num == 4)
            {
              result = VarEnum.VT_UI4;
            }
            else
            {
              throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
            }
          }
        }

        return result;
      }
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      info.AddValue("Width", _width);
      info.AddValue("Height", _height);
      info.AddValue("PixelData", _pixels);
    }

    /// <summary>
    /// Takes the pixel size directly instead of deriving it; for example 3, or any negative value,
    /// throws.
    /// </summary>
    protected VarEnum VarTypeFromPixelSize(int psz)
    {
      switch (psz)
      {
        case 0:
        case 1:
          {
            return VarEnum.VT_UI1;
          }
        case 2:
          {
            return VarEnum.VT_UI2;
          }
        case 4:
          {
            return VarEnum.VT_UI4;
          }
      }

      throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
    }
  }
}
