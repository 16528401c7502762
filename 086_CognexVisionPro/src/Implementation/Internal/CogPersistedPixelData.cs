using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
	[Serializable, CogDocNone]
	internal class CogPersistedPixelData : ISerializable
	{
		private int _width;
		private int _height;
		private Array _pixels;

        // This gets the VarType from the pixels.
		public VarEnum VarType
		{
			get
			{
                // first determine how many bytes each pixel is
                int denom = _height * _width;
                // A zero width or height would divide by zero below, so an empty image is reported
                // as one byte per pixel.
                if (denom != 0)
                {
                    VarEnum varType;

                    // Integer division of the array's bytes gives bytes per pixel; for
                    // example 640 x 480 with 614400 bytes gives 2, which maps to VT_UI2.
                    int psz = _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType())/denom;

                    switch(psz)
                    {
                        // Zero means fewer bytes than pixels, and is treated the same as one
                        // byte per pixel.
                        case 0:
                            varType = VarEnum.VT_UI1;
                            break;
                        case 1:
                            varType = VarEnum.VT_UI1;
                            break;
                        case 2:
                            varType = VarEnum.VT_UI2;
                            break;
	                    case 4:
                            varType = VarEnum.VT_UI4;
                            break;

	                    // Any other size, including 3 bytes per pixel, has no matching VarEnum and
	                    // throws.
	                    default:
                            throw( new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each."));
                    }

                    return varType;
                }
			
                return( VarEnum.VT_UI1);
			}
		}

		/// <summary>
		/// Uses the same size mapping as VarType, so a change to one must be made in the other.
		/// </summary>
		protected VarEnum VarTypeFromPixelSize(int psz)
		{
			switch(psz)
			{
				case 0:
					return VarEnum.VT_UI1;
				case 1:
					return VarEnum.VT_UI1;
				case 2:
					return VarEnum.VT_UI2;
				case 4:
					return VarEnum.VT_UI4;
				default:
					throw( new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each."));
			}
		}
	}
}
