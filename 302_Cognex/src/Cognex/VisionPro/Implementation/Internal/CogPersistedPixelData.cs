/*
 * Carries image width, height and a pixel array through .NET serialization using the keys Width,
 * Height and PixelData. VarType infers a COM unsigned-integer variant type from bytes per pixel.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation.Internal
{
	[Serializable] [CogDocNone]
	internal class CogPersistedPixelData : ISerializable
	{
		int _width;
		int _height;
		Array _pixels;

		/// <summary>
		/// Must read the same keys GetObjectData writes, or deserialization fails.
		/// </summary>
		protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
		{
			_width = info.GetInt32("Width");
			_height = info.GetInt32("Height");
			_pixels = (Array)info.GetValue("PixelData", typeof(System.Array));
		}

		public VarEnum VarType
		{
			get
			{
				int size = _height * _width;
				// The array's byte count divided by pixel count gives bytes per pixel; for example 640
				// by 480 with 1228800 bytes gives 2, so VT_UI2.
				int pixsize = (size == 0) ? 1 : _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType())/size;
				// Integer division truncates: 640 by 480 with 921600 bytes gives 3, which throws.
				switch(pixsize)
				{
					case 1:
						return VarEnum.VT_UI1;
					case 2: 
						return VarEnum.VT_UI2;
					case 4: 
						return VarEnum.VT_UI4;
					default:
						break;
				}
				throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
			}
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Width", _width);
			info.AddValue("Height", _height);
			info.AddValue("PixelData", _pixels);
		}

		/// <summary>
		/// Maps 0 to VT_UI1, matching VarType's treatment of zero-size images.
		/// </summary>
		protected VarEnum VarTypeFromPixelSize (int psz)
		{
			switch(psz)
			{
				case 0:
				case 1:
					return VarEnum.VT_UI1;
				case 2: 
					return VarEnum.VT_UI2;
				case 4: 
					return VarEnum.VT_UI4;
				default:
					break;
			}
			throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
		}
	}
}
