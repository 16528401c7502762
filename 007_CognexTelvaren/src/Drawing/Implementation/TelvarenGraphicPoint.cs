using System;
using System.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing.Implementation
{
	/// <summary>
	/// Default implementation of a point <see cref="ITelvarenGraphic"/>.
	/// </summary>
	public class TelvarenGraphicPoint : TelvarenGraphicBase
	{
		// length and offset of the intersecting lines that draw the center of the ellipse
		const float _radius = 10;
		const float _segLen = 8;

		TelvarenVector2F _location;

		/// <summary>
		/// Initializes a new instance of the <see cref="TelvarenGraphicPoint"/> class.
		/// </summary>
		/// <param name="brush">The line brush.</param>
		/// <param name="pen">The line pen.</param>
		/// <param name="location">The point in client coordinates.</param>
		public TelvarenGraphicPoint(ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F location):
			base (brush, pen)
		{
			this._location = location;
		}

		/// <summary>
		/// Creates a new <see cref="TelvarenGraphicPoint"/> with the same settings.
		/// </summary>
		/// <returns>A new copy of this <see cref="TelvarenGraphicPoint"/>.</returns>
		public override object Clone()
		{
			return new TelvarenGraphicPoint(this.Brush, this.Pen, this._location);
		}

		/// <summary>
		/// Gets or sets the <see cref="ITelvarenGraphic"/> location, relative to its parent.
		/// </summary>
		public override TelvarenVector2F Location
		{
			get { return this._location; }
			set
			{
				if (this._location != value)
				{
				this._location = value;
				this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns a <see cref="TelvarenRectangleF"/> representing the bounding rectangle of the graphic.
		/// </summary>
		/// <param name="surface">The surface the graphic is to be drawn on.</param>
		/// <returns>The bounding rectangle of the graphic's draw area.</returns>
		[Obsolete()]
		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			if (surface != null)
				return new TelvarenRectangleF(this._location, TelvarenVector2F.Empty).MapLinear(surface.FrameToClientTransform);

			return new TelvarenRectangleF(this._location, TelvarenVector2F.Empty);
		}

		/// <summary>
		/// Draws the outline overlay of the graphic.
		/// </summary>
		/// <param name="surface">The <see cref="ITelvarenSurface"/> to draw on.</param>
		/// <param name="pen">The overlay pen.</param>
		public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
			if (pen != null)
			{
				TelvarenVector2F loc = surface.FrameToClientTransform.MapPoint(this._location);
				// Each tick runs from the circle edge at _radius inward for _segLen, leaving a gap
				// of 2 around the centre.
				float shortRadius = _radius - _segLen;
				surface.DrawLine(pen, new TelvarenLineSegment(loc.X, loc.Y - _radius, loc.X, loc.Y - shortRadius));
				surface.DrawLine(pen, new TelvarenLineSegment(loc.X, loc.Y + _radius, loc.X, loc.Y + shortRadius));

				surface.DrawLine(pen, new TelvarenLineSegment(loc.X - _radius, loc.Y, loc.X - shortRadius, loc.Y));
				surface.DrawLine(pen, new TelvarenLineSegment(loc.X + _radius, loc.Y, loc.X + shortRadius, loc.Y));

				float diameter = _radius * 2;
				// The ellipse is given the centre and a full diameter of 20, so it passes through
				// the outer ends of the ticks.
				surface.DrawEllipse(pen, new TelvarenEllipse(loc.X, loc.Y, diameter, diameter));
			}
		}

		protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
		{
			try
			{
				//Puts the label above and rotates it with the viewport to 
				//be accurate.
				TelvarenVector2F newLabelPoint = surface.FrameToClientTransform.MapPoint(this.Location);

				// The label is raised 5 client units above the mapped point; if the mapping
				// throws, Empty is returned.
				newLabelPoint.Y -= 5;

				return newLabelPoint;
			}
			catch (Exception )
			{
			}

			return TelvarenVector2F.Empty;
		}
	}
}
