/*
 * Contract for a drawable shape. Bounds and point distance are measured against a given surface.
 * The shape draws plainly, fills with a brush or outlines with a pen, and hands out edit handles.
 */
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenGraphic
	{
		TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface);
		float GetDistance(ITelvarenSurface surface, TelvarenVector2F point);

		void Draw(ITelvarenSurface surface);
		void Fill(ITelvarenSurface surface, ITelvarenBrush brush);
		void Outline(ITelvarenSurface surface, ITelvarenPen pen);

		ITelvarenEditableGraphicHandle[] GetHandles();

		event TelvarenInvalidatedEventHandler Invalidated;
	}
}
