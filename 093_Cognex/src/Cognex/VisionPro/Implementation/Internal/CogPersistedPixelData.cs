/*
 * Holds an image's width, height and pixel array for serialization, and maps bytes per pixel to a
 * variant type: up to one gives VT_UI1, two VT_UI2, four VT_UI4, and any other size throws.
 * VarType derives that size from the array, while VarTypeFromPixelSize takes it directly.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
	[Serializable(), CogDocNone()]
	internal partial class CogPersistedPixelData : ISerializable
	{
		private int _width;

		private int _height;

		/// <summary>
		/// The element type can be wider than a byte, so VarType scales Length by the element size.
		/// </summary>
		private Array _pixels;

		public VarEnum VarType
		{
			get
			{
				int bytesPerPixel;
				VarEnum varType;
				int pixelCount = this._height * this._width;
				// A zero-area image returns VT_UI1 without reading the array, which also avoids
				// dividing by zero.
				if (pixelCount != 0)
				{
					// Integer division truncates, so a 640x480 image with 614400 bytes yields 2
					// (VT_UI2).
					bytesPerPixel = this._pixels.Length * Marshal.SizeOf(this._pixels.GetType().GetElementType()) / pixelCount;
					if (bytesPerPixel >= 0)
					{
						if (bytesPerPixel <= 1)
						{
							varType = VarEnum.VT_UI1;
							return varType;
						}
						else if (bytesPerPixel == 2)
						{
							varType = VarEnum.VT_UI2;
							return varType;
						}
						else if (bytesPerPixel == 4)
						{
							varType = VarEnum.VT_UI4;
							return varType;
						}
					}
				}
				else
				{
					varType = VarEnum.VT_UI1;
					return varType;
				}
				// Reached when the computed size is 3, above 4 or negative.
				throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
			}
		}
		protected VarEnum VarTypeFromPixelSize(int psz)
		{
			VarEnum varType;
			if (psz >= 0)
			{
				if (psz <= 1)
				{
					varType = VarEnum.VT_UI1;
					return varType;
				}
				else if (psz == 2)
				{
					varType = VarEnum.VT_UI2;
					return varType;
				}
				else if (psz == 4)
				{
					varType = VarEnum.VT_UI4;
					return varType;
				}
			}
			throw new ArrayTypeMismatchException("Persisted pixels cannot be larger than 4 bytes each.");
		}
	}
}
