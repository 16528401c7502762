/*
 * Layout of a locked region: row y starts at Scan0 + y * Stride, so with Stride 640, row 2 is 1280
 * bytes in.
 */
using System;

namespace Cognex.Telvaren.Imaging
{
	public interface ITelvarenImageData
	{
		int Width { get; }
		int Height { get; }
		TelvarenPixelFormat PixelFormat { get; }
		IntPtr Scan0 { get; }
		int Stride { get; }
	}
}
