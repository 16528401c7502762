/*
 * Wraps a TelvarenEllipse shape as a drawable, editable graphic. Fill and outline map the shape to
 * client coordinates, and the label sits at the top centre of the client bounding box. Handles let
 * a user move the ellipse or resize it by dragging a point on its diagonal. Setting Shape or
 * Location raises Invalidated, and a resize drag goes through the Shape setter, so it notifies
 * listeners too.
 */
using System.Collections.Generic;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;
using System;
namespace Cognex.Telvaren.Drawing.Implementation
{
	using Strings = Cognex.Telvaren.Core.Strings;
	public class TelvarenGraphicEllipse : TelvarenGraphicBase
	{
		#region Public members

		public TelvarenGraphicEllipse(ITelvarenBrush brush, ITelvarenPen pen, TelvarenEllipse shape):
			base(brush, pen)
		{
			_shape = shape;
		}

		public override object Clone()
		{
			return new TelvarenGraphicEllipse(Brush, Pen, _shape);
		}

		public TelvarenEllipse Shape
		{
			get
			{
				return _shape;
			}
			set
			{
				// An equal shape is ignored, so no Invalidated event is raised.
				if (_shape != value)
				{
					_shape = value;
					Invalidate();
				}
			}
		}

		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			// With a surface the box is in client coordinates; with null it is in frame
			// coordinates.
			return ((surface!=null)?_shape.BoundingBox.MapLinear(surface.FrameToClientTransform): _shape.BoundingBox);
		}

		public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
		{
			// A null brush fills nothing, so the ellipse is drawn as an outline only.
			if (brush != null)
			{
               surface.FillEllipse(brush, _shape.MapLinear(surface.FrameToClientTransform));
			}
		}

		public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
			if (pen != null)
			{
               surface.DrawEllipse(pen, _shape.MapLinear(surface.FrameToClientTransform));
			}
		}

		public override TelvarenVector2F Location 
		{
			get
			{
				return _shape.Center;
			}
			set 
			{
				if (_shape.Center != value)
				{
					_shape.Center = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the point used to draw the label text.
		/// </summary>
		protected override TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
		{
            try {
                TelvarenRectangleF boundingBox = GetBoundingBox(surface);
                // Top centre of the client bounding box. Any exception falls back to the base
                // mapping of Location.
                return new TelvarenVector2F(boundingBox.Center.X, boundingBox.Y);
            }
			catch(Exception) {
                return base.GetLabelPoint(surface);
            }
		}

		protected override ITelvarenEditableGraphicHandle[] CreateHandles()
		{
			List<ITelvarenEditableGraphicHandle> l = new List<ITelvarenEditableGraphicHandle>();
			//Is movement enabled?
			if (CanEdit(TelvarenGraphicChangeMode.Move))
			{
				l.Add(new MoveEditHandle(this));
			}
			// The resize handle is offered only when the Size flag is set, in addition to the base
			// move rule.
			if (CanEdit(TelvarenGraphicChangeMode.Size))
			{
				l.Add(new SizeEditHandle(this));
			}
			return l.ToArray();
		}
		#endregion
		#region Handle definitions
		private abstract class EllipseEditHandle : TelvarenEditableGraphicHandle
		{
			protected readonly TelvarenGraphicEllipse _graphic;
			/// <summary>
			/// A snapshot taken at drag start, so each DragTo scales from the original size rather
			/// than compounding changes.
			/// </summary>
			protected TelvarenGraphicEllipse _originalGraphic;

			public EllipseEditHandle(string displayName,TelvarenGraphicChangeMode changeMode, TelvarenCardinalDirections nudgeDirections,TelvarenGraphicEllipse graphic):
				base(displayName, changeMode, nudgeDirections, null, null)
			{
				_graphic = graphic;
			}

            public override void BeginDrag(TelvarenVector2F location)
            {
               base.BeginDrag(location);
               // The snapshot has no brush or pen; it only holds the starting shape.
               _originalGraphic = new TelvarenGraphicEllipse(null, null, _graphic.Shape);
            }

		}

		/// <summary>
		/// Handle for resizing an ellipse graphic
		/// </summary>
		private class SizeEditHandle : EllipseEditHandle
		{
			//Square root of 2 = 1.41...
			static readonly float Sqrt2=(float)System.Math.Sqrt(2d);
			private float _originalRadius;

			internal SizeEditHandle(TelvarenGraphicEllipse graphic):
				base(Strings.Resize, TelvarenGraphicChangeMode.Size, TelvarenCardinalDirections.North|TelvarenCardinalDirections.South, graphic)
			{
			}

			public override TelvarenVector2F Location
			{
				get
				{
					TelvarenVector2F location = _graphic.Shape.Center;
					// The handle sits on the diagonal: size 100 x 60 centred at (0,0) puts it at
					// about (35.36, -21.21).
					location.X += _graphic.Shape.Size.X * 0.5f / Sqrt2;
					location.Y -= _graphic.Shape.Size.Y * 0.5f / Sqrt2;
					return location;
				}
			}

            public override void BeginDrag(TelvarenVector2F location)
            {
               base.BeginDrag(location);
               // Half the length of the size vector: a size of 60 x 80 gives length 100 and radius
               // 50.
               _originalRadius =_originalGraphic.Shape.Size.Length / 2;
            }

			public override void DragTo(TelvarenVector2F location)
			{	
				TelvarenEllipse ellipse = _graphic.Shape;
				// The distance from the original centre to the clipped pointer drives the new
				// size.
				float newDiameter = TelvarenMath.PointToPointDist(_originalGraphic.Shape.Center, ClippedLocation(location));
				if (_originalRadius != 0)
				{
					// E.g. radius 50 with the pointer 50 away gives a factor of about 1.414,
					// turning 60 x 80 into about 84.85 x 113.14 while keeping the aspect ratio.
					float factor = newDiameter / _originalRadius * Sqrt2;
					ellipse.Size = new TelvarenVector2F((_originalGraphic.Shape.Size.X * factor), (_originalGraphic.Shape.Size.Y * factor));
				}
				else
				{
					// Radius is zero, hence the computation is performed independent from the previous size/radius.
                    ellipse.Size = new TelvarenVector2F((newDiameter * 2), (newDiameter * 2));
				}
				// Assigning through Shape raises Invalidated when the size really changed.
				_graphic.Shape = ellipse;

				OnHandleMoved();
			}

			public override ITelvarenEditableNumber[] GetParameters()
			{
				if (_graphic==null) 
					return null;
				
				// The radius is read from the Y size alone.
				float radius=_graphic.Shape.Size.Y/2f;
				return new ITelvarenEditableNumber[]{new TelvarenEditableNumber(null,radius,radius,Strings.Radius+"\n{0:F1}",0,System.Math.Min(Bounds.SizeX,Bounds.SizeY)/2f,.1,1)};
			}

			public override void SetParameter(int index, double value)
			{
				try
				{
                    TelvarenEllipse ellipse = _graphic.Shape;
                    // Setting a radius makes the ellipse a circle: value 12.34 gives 24.7 on both
                    // axes after rounding to one decimal.
                    ellipse.Size.X = (float)System.Math.Round(2 * value, 1);
                    ellipse.Size.Y = ellipse.Size.X;
                    _graphic.Shape = ellipse;
				}
				catch(Exception)
				{
				}
			}
		}
		#endregion
		#region Private members
		private TelvarenEllipse _shape;
		#endregion
	}
}
