using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.Implementation.Internal
{
	///<summary>
	///Used to serialize CogPixelMemory.
	///</summary>
	[Serializable]
	[CogDocNoneAttribute]
	internal class CogPersistedPixelData : System.Runtime.Serialization.ISerializable
	{
		int _width;
		int _height;
		System.Array _pixels;

		///<summary>
		/// deserialization constructor
		///</summary>
		protected CogPersistedPixelData(SerializationInfo info, StreamingContext ctxt)
		{
			this._width = info.GetInt32("Width");
			this._height = info.GetInt32("Height");
			// Element type is whatever was stored; VarType infers the pixel width from the array
			// length.
			this._pixels = (Array) info.GetValue("PixelData", typeof(System.Array));
		}

		#region ISerializable Members
		public VarEnum VarType
		{
			get
			{
				// Zero width or height is reported as bytes rather than risking a division by
				// zero.
				int pixelCount = this._height * this._width;
				if(pixelCount == 0)
				{
					return VarEnum.VT_UI1;
				}
				// Integer division of the array's bytes: for example, 2400 bytes over 10x20 pixels gives
				// 12, which is rejected; 400 bytes over 10x20 gives 2, which maps to VT_UI2.
				int pixelSize = this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / pixelCount;
				switch(pixelSize)
				{
					// Fewer bytes than pixels truncates to 0 and is treated as one byte per
					// pixel.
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
				// Sizes 3 and above 4 also end here, not only sizes larger than 4.
				throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
			}
		}

		///<summary>
		/// ISerializable interface
		///</summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Width", this._width);
			info.AddValue("Height", this._height);
			info.AddValue("PixelData",(object)(this._pixels));
		}
		#endregion

		/// <summary>
		/// Maps the size of the pixel to the appropriate COM VarType.
		/// </summary>
		protected VarEnum VarTypeFromPixelSize(int psz)
		{
			// Same mapping as VarType: 0 and 1 give bytes, and 3 or anything above 4 throws.
			switch(psz)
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
