using System.Collections.Generic;
using Cognex.Telvaren.Adorners.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Drawing.Implementation
{
	/// <summary>
	/// Group of multiple graphics.
	/// </summary>
	public class TelvarenGraphicCollection: TelvarenGraphicBase, ITelvarenGraphicCollection
	{
		public TelvarenGraphicCollection(ITelvarenBrush brush, ITelvarenPen pen) :
			base(brush, pen)
		{
		}

		public override object Clone()
		{
			TelvarenGraphicCollection g = new TelvarenGraphicCollection(Brush, Pen);
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				try
				{
					g._graphics.Add(((System.ICloneable)graphic).Clone() as ITelvarenGraphic);
				}
				catch
				{
					TelvarenTrace.TraceError("Unable to clone a graphic: " + graphic.ToString());
				}
			}
			return g; 
		}

		public override void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
		{
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				// A brush passed in overrides each child's own brush; with null, each
				// TelvarenGraphicBase child uses its own brush and any other child gets null.
				ITelvarenBrush specifiedBrush = (brush != null) ? brush : ((graphic is TelvarenGraphicBase) ? ((TelvarenGraphicBase)graphic).Brush : null);
				// Each graphic will use its own brush instead of the brush passed to this method.
				graphic.Fill(surface, specifiedBrush);
			}
		}

		public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				// A pen passed in overrides each child's own pen; with null, each
				// TelvarenGraphicBase child falls back to its own pen.
				ITelvarenPen specifiedPen = (pen!=null) ? pen : ((graphic is TelvarenGraphicBase) ? ((TelvarenGraphicBase)graphic).Pen : null);
				// Each graphic will use its own pen instead of the pen passed to this method.
				graphic.Outline(surface, specifiedPen);
			}
		}

      public void OutlineWithAxis(ITelvarenSurface surface, ITelvarenPen pen, string label, bool axisPointToQuater, DrawAxis drawAxis)
      {
         foreach (ITelvarenGraphic graphic in _graphics)
         {
            ITelvarenPen specifiedPen = pen ?? ((graphic is TelvarenGraphicBase) ? ((TelvarenGraphicBase)graphic).Pen : null);
            // Each graphic will use its own pen instead of the pen passed to this method.
            if (graphic is TelvarenGraphicAxis)
            {
               ((TelvarenGraphicAxis) graphic).OutlineWithAxis(surface, specifiedPen, label, axisPointToQuater, drawAxis);
            }
            else
            {
               graphic.Outline(surface, specifiedPen);
            }
         }
      }

		/// <summary>
		/// Only the children are drawn, each with its own label, brush and pen; the collection's
		/// own label, brush and pen are not drawn.
		/// </summary>
		public override void Draw(ITelvarenSurface surface)
		{
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				graphic.Draw(surface);
			}
		}

		protected override void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
		{
			// The whole clip area is first painted with the background key color, so only the
			// children's fills stay visible once the key color is made transparent.
			surface.FillRectangle(background, surface.ClipBounds);
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				graphic.Fill(surface, foreground);
			}
		}

		public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
		{
			// An empty collection returns a default rectangle, so its Location is that rectangle's
			// centre.
			TelvarenRectangleF boundingBox = new TelvarenRectangleF();
			bool first = true;
			foreach (ITelvarenGraphic graphic in _graphics)
			{
				if (first)
				{
					boundingBox = graphic.GetBoundingBox(surface);
					first = false;
				}
				else
				{
					boundingBox = TelvarenRectangleF.Union(boundingBox,graphic.GetBoundingBox(surface));
				}
			}
			return boundingBox;
		}
		
		public override TelvarenVector2F Location
		{
			get 
			{
				return GetBoundingBox(null).Center;
			}
			set 
			{
				// The children are moved by the offset from the current centre, which keeps their
				// relative layout; children not derived from TelvarenGraphicBase stay in place.
				TelvarenVector2F mapped = value - Location;
				if (!mapped.IsEmpty)
				{
					foreach (ITelvarenGraphic graphic in _graphics)
					{
						TelvarenGraphicBase gb = graphic as TelvarenGraphicBase;
						if (gb != null)
							gb.Location += mapped;
					}
					Invalidate();
				}
			}
		}

		#region ITelvarenGraphicCollection Members
		ITelvarenGraphic[] ITelvarenGraphicCollection.Graphics
		{
			get 
			{
				try
				{
					return _graphics.ToArray();
				}
				catch
				{
					return new ITelvarenGraphic[0];
				}
			}
		}

		int ITelvarenGraphicCollection.Count
		{
			get 
			{
				return _graphics.Count;
			}
		}

		void ITelvarenGraphicCollection.Add(ITelvarenGraphic graphic)
		{
			if  (graphic==null)
				throw new System.ArgumentException("Cannot add a null graphic to a graphic colllection/");
			_graphics.Add(graphic); 
			Invalidate();
		}

		void ITelvarenGraphicCollection.Clear()
		{
			// Clear raises Invalidated, like Add.
			_graphics.Clear();
			Invalidate();
		}

		#endregion
		#region Private members
		protected List<ITelvarenGraphic> GraphicsList
		{
			get
			{
				return _graphics;
			}
		}
		private readonly List<ITelvarenGraphic> _graphics = new List<ITelvarenGraphic>();
		#endregion
	}
}
