#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Internal
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
	using Cognex.VisionPro;

	[Serializable()]
	[CogDocNone]
	internal class CogPersistedPixelData : ISerializable
	{
		private int _width, _height;
		private Array _pixels;

		/// <summary>
		/// Key names must match those written in GetObjectData, or deserialization fails.
		/// </summary>
		protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
		{
			_width = info.GetInt32("Width");
			_height = info.GetInt32("Height");
			_pixels = (Array)(info.GetValue("PixelData", typeof(Array)));
		}

		public VarEnum VarType
		{
			get
			{
				int count = _height*_width;
        // The ratio is array bytes per pixel. For example, 10x2 pixels with 40 bytes gives
        // 2. A zero area skips the division and maps to VT_UI1.
        int pixelByteWidth = count == 0 ? 0 : _pixels.Length * Marshal.SizeOf(_pixels.GetType().GetElementType()) / count; // count could be zero

				switch (pixelByteWidth)
				{
					case 0:
					case 1:return VarEnum.VT_UI1;
					case 2:return VarEnum.VT_UI2;
					case 4:return VarEnum.VT_UI4;
				}

				// Ratios of 3 or above 4, such as 60 elements for 10x2 pixels, have no variant
				// type.
				throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
			}
		}

		/// <summary>
		/// Width and height are stored with the pixels so VarType can rebuild the per-pixel width.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Width", _width);
			info.AddValue("Height", _height);
			info.AddValue("PixelData", _pixels);
		}

		/// <summary>
		/// Translate from pixel size to VarEnum 
		/// </summary>
		protected VarEnum VarTypeFromPixelSize(int psz)
		{
			switch (psz)
			{
					case 0:
					case 1:return VarEnum.VT_UI1;
					case 2:return VarEnum.VT_UI2;
					case 4:return VarEnum.VT_UI4;
			}

			throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
		}
	}
}
#pragma warning restore 1591
