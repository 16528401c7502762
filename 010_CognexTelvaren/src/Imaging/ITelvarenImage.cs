/*
 * Named, reference-counted image over a pixel buffer. Initialize supplies float bounds, an
 * orientation, the buffer and integer buffer bounds. The image also exposes a linear
 * image-to-buffer transform and pixel access.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Imaging
{
    /// <summary>
    /// General operations that can be performed on an Image.
    /// Regardless of pixel type.
    /// </summary>
    public interface ITelvarenImage : ITelvarenComponent, ITelvarenNamedItem, ITelvarenReferenceCount
	{
		/// <summary>
		/// Bounds are a float rectangle in image terms, while bufferBounds is an integer rectangle
		/// on the buffer.
		/// </summary>
		void Initialize(TelvarenRectangleF bounds, TelvarenCoordinateOrientation orientation, ITelvarenImageBuffer buffer, TelvarenRectangle bufferBounds);

		TelvarenRectangleF Bounds { get; }
		TelvarenRectangleF ValidBounds { get; }

		TelvarenRectangle BufferBounds { get; }

		TelvarenCoordinateOrientation Orientation { get; }

		ITelvarenImageBuffer Buffer { get; }

		ITelvarenTransform2DLinear ImageToBufferTransform { get; }

		TelvarenColor GetPixel(TelvarenVector2F location);
		/// <summary>
		/// The location comes before the color here, the reverse of ITelvarenSurface.SetPixel.
		/// </summary>
		void SetPixel(TelvarenVector2F location, TelvarenColor color);
	}
}
