/*
 * Drawing target with settable clip bounds, a frame-to-client transform and a content scale. It
 * offers pixel access, line, shape, text and image primitives, and Flush, and it is disposable.
 */
using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenSurface : IDisposable
	{
		TelvarenRectangleF ClipBounds { get; set; }
		ITelvarenTransform2DLinear FrameToClientTransform { get; set; }
		float ContentScale { get; set; }

		void Flush();

		TelvarenColor GetPixel(TelvarenVector2F point);
		TelvarenColor GetPixel(int x, int y);

		/// <summary>
		/// The color comes before the location here, the reverse of ITelvarenImage.SetPixel; the
		/// two types differ, so swapped arguments fail to compile.
		/// </summary>
		void SetPixel(TelvarenColor color, TelvarenVector2F point);
		void SetPixel(TelvarenColor color, int x, int y);

		void DrawLine(ITelvarenPen pen, TelvarenLineSegment line);
		void DrawLines(ITelvarenPen pen, params TelvarenLineSegment[] lines);
		/// <summary>
		/// Polygon and polyline take their own transform for the point array, separate from
		/// FrameToClientTransform, and a polygon gets both a fill brush and an outline pen.
		/// </summary>
		void DrawPolygon(ITelvarenBrush brush, ITelvarenPen pen, ITelvarenTransform2D transform, TelvarenVector2F[] points);
		void DrawPolyline(ITelvarenPen pen, ITelvarenTransform2D transform, TelvarenVector2F[] points);
		void DrawArc(ITelvarenPen pen, TelvarenArc arc);
		void DrawArrow(ITelvarenPen pen, int x, int y, double angle, bool large);
		void DrawRectangle(ITelvarenPen pen, TelvarenRectangleF rectangle);
		void FillRectangle(ITelvarenBrush brush, TelvarenRectangleF rectangle);
		void FillRoundRectangle(ITelvarenBrush brush, TelvarenRectangleF rectangle, TelvarenVector2F corner);
		void DrawEllipse(ITelvarenPen pen, TelvarenEllipse ellipse);
		void FillEllipse(ITelvarenBrush brush, TelvarenEllipse ellipse);

		TelvarenVector2F MeasureString(string s, ITelvarenFont font);
		/// <summary>
		/// Unlike MeasureString, this overload also takes a bounds vector to measure against.
		/// </summary>
		TelvarenVector2F MeasureStringLtd(string s, ITelvarenFont font, TelvarenVector2F bounds);

		void DrawString(string s, ITelvarenFont font, ITelvarenBrush brush, TelvarenRectangleF layoutRectangle, TelvarenStringFormat format);
		/// <summary>
		/// The destination rectangle comes before the source rectangle in both image methods.
		/// </summary>
		void DrawImage(ITelvarenImage image, TelvarenRectangleF destRect, TelvarenRectangleF sourceRect);
		void DrawImageTransparent(ITelvarenImage image, TelvarenRectangleF destRect, TelvarenRectangleF sourceRect, TelvarenColor transparencyKey);
	}
}
