using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
  /// <summary>
  /// A generic container class designed to permit persistence of any type of image.  The pixels
  /// are packed into an array of any simple type such as byte, short, ushort, int, etc.  Note that 
  /// the pixels are always packed in top-to-bottom, left-to-right order regardless of the 
  /// underlying memory layout of the image.
  /// </summary>
  /// <remarks>
  /// This class is not itself serializable in order to permit access to the
  /// pixels without worrying about whether the serializer mangles pixel data.  Filter
  /// classes designed to persist this class need not worry about serialization of
  /// the pixels themselves, and so may make no further consideration of platform endian-ness
  /// or any other issues.
  /// 
  /// This design was created in order to allow for a common serialization code path for
  /// the "unwarped" images from a solid-state program to a normal program.  Earlier versions of
  /// it permitted images of only one simple environment to be serialized; this would be
  /// no good, since one might get an image out of a linescan calibration, a warped-checkerboard
  /// calibration, or any other such.  A solution was sought that is flexible in its ability to
  /// persist pixel data of any type (byte, ushort, PixelValue, ColorPixel, etc).  This class is that
  /// solution.
  ///
  /// The array should be 1D and the length of _height times _width to ensure that all of its
  /// elements can be serialized to disk.
  /// </remarks>
  [Serializable]
  #region CogDoc Exclusions
  [CogDocNone]
  #endregion
  internal class CogPersistedPixelData : ISerializable
  {
    /// <summary>
    /// Pixel grid size; the persisted array is expected to hold _height * _width elements packed
    /// top-to-bottom, left-to-right.
    /// </summary>
    int _width;
    int _height;
    Array _pixels;

    /// <summary>
    /// Deserialization constructor; the keys "Width", "Height" and "PixelData" must match those
    /// written by GetObjectData.
    /// </summary>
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
        // Total pixel count; zero when either dimension is zero, in which case the element size
        // cannot be derived and VT_UI1 is returned.
        int npix = _height * _width;
        if (npix != 0)
        {
          int len = _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType());
          // Bytes per pixel is inferred from the array's byte length over pixel count. For
          // example, a 10x20 image whose array holds 400 bytes gives 2,
          // which maps to VT_UI2.
          int psz = len / npix;
          switch (psz)
          {
            // A quotient of 0 (fewer array elements than pixels) falls back to single-byte pixels.
            case 0:
            case 1:
              return VarEnum.VT_UI1;
            case 2:
              return VarEnum.VT_UI2;
            case 4:
              return VarEnum.VT_UI4;
          }
        }
        else
          return VarEnum.VT_UI1;
        // Reached for any size other than 0, 1, 2 or 4, for example 3 or 8.
        throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
      }
    }

    /// <summary>
    /// We have to declare this to be visible as public due to C++ restrictions.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // These keys are read back by the deserialization constructor; renaming any of them breaks
      // previously persisted data.
      info.AddValue("Width", _width);
      info.AddValue("Height", _height);
      info.AddValue("PixelData", _pixels);
    }


    /// <summary>
    /// Given the size of a pixel, make a guess as to which VarEnum should be used when marshaling
    /// it as a variant.
    /// </summary>
    protected VarEnum VarTypeFromPixelSize(int psz)
    {
      // Uses the same size-to-variant mapping as VarType; keep the two in step.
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
