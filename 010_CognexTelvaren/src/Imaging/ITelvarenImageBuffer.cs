/*
 * Reference-counted pixel store with a format, a palette and a size. It offers integer pixel
 * access, region locking, native storage hand-out, and bitmap output to a stream, whole or as
 * header and body.
 */
using System.IO;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Imaging
{
	public interface ITelvarenImageBuffer : ITelvarenReferenceCount 
	{
		int[] Palette { get; set; }
		TelvarenPixelFormat PixelFormat { get; }
		bool IsDeviceDependent { get; }

		TelvarenVector2 Size { get; }
		TelvarenColor GetPixel(TelvarenVector2 location);
		void SetPixel(TelvarenVector2 location, TelvarenColor color);

		/// <summary>
		/// UnlockBits takes the ITelvarenImageData that LockBits returns, so each lock pairs with
		/// an unlock of that object.
		/// </summary>
		ITelvarenImageData LockBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode);
		void UnlockBits(ITelvarenImageData data);

		/// <summary>
		/// ReleaseNativeStorage likewise takes back the object this method hands out.
		/// </summary>
		object GetNativeStorage();
		void ReleaseNativeStorage(object storage);

		void WriteBitmap(Stream stm);
		void WriteBitmapHeader(Stream stm, int height);
		void WriteBitmapBody(Stream stm);
	}
}
