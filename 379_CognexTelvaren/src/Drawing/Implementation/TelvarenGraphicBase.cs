/*
 * Abstract base for drawable, editable graphics. It holds the fill brush, outline pen, edit flags,
 * z-order and label settings. Draw paints the label, then calls Fill and Outline, which subclasses
 * override. Changing the pen, brush or edit flags raises Invalidated with an infinite rectangle.
 * Edit handles are built lazily from the edit flags and cached until the flags change or the
 * graphic is disposed. FillWithMask renders through an 8-bit alpha mask that subclasses paint in
 * FillMask. Nested handle classes move a graphic through its Location setter or rotate an
 * ITelvarenRotatableGraphic.
 */
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.DataLayout;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;
using System;

namespace Cognex.Telvaren.Drawing.Implementation
{
	using Strings = Cognex.Telvaren.Core.Strings;
	/// <summary>
	/// Subclasses must supply GetBoundingBox and usually override Fill and Outline, which are empty
	/// here; a graphic that overrides neither draws only its label.
	/// </summary>
	[TelvarenSerializable]
	public abstract class TelvarenGraphicBase : TelvarenComponentBase, ITelvarenEditableGraphic, ITelvarenOrderedGraphic
	{
		#region Constructive/Destructive Interface
  
		/// <summary>
		/// Brush and pen are stored as given, with no null check and no Invalidated event.
		/// </summary>
		protected TelvarenGraphicBase(ITelvarenBrush brush, ITelvarenPen pen) :
			base("Graphic", "Graphic")
		{
			_brush = brush;
			_pen = pen;
		}

		/// <summary>
		/// Leaves brush and pen null, so Draw on such a graphic passes null to Fill and Outline.
		/// </summary>
		protected TelvarenGraphicBase() :
			base("Graphic", "Graphic")
		{
		}

		#endregion
		#region Public Interface

		public abstract TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface);

		public ITelvarenPen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				// Assigning the same reference is ignored, so a no-op set raises no Invalidated
				// event.
				if (_pen != value)
				{
					_pen = value;
					Invalidate();
				}
			}
		}

		public ITelvarenBrush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				if (_brush != value)
				{
					_brush = value;
					Invalidate();
				}
			}
		}

		public TelvarenGraphicChangeMode EditFlags
		{
			get
			{
				return _editFlags;
			}
			set
			{
				if (_editFlags != value)
				{
					// Cached handles are dropped because CreateHandles picks handles from these
					// flags; the next GetHandles call rebuilds them.
					_editFlags = value;
					InvalidateHandles();
					Invalidate();
				}
			}
		}

		public virtual TelvarenVector2F Location
		{
			get
			{
				// Passing a null surface gives the bounding box in frame coordinates. Graphics
				// that really move override both accessors.
				return GetBoundingBox(null).Center;
			}
			set
			{
				//NOTE: Most graphics do not support moving. They can override this method to
				//      implement a move support feature.
			}
		}

		public int ZOrder
		{
			get
			{
				return _zOrder;
			}
			set
			{
				_zOrder=value;
			}
		}

      public bool CanEdit(TelvarenGraphicChangeMode mode)
      {
             // True only when every bit of mode is set: with flags Move alone, CanEdit(Move |
             // Size) is false.
             return ((_editFlags & mode)==mode);
      }

		/// <summary>
		/// Occurs when the shape/size of the graphic changes.
		/// </summary>
		public event TelvarenInvalidatedEventHandler Invalidated;

		/// <summary>
		///    Raised the Invalidated event
		/// </summary>
		/// <param name="rect">Area that is invalid</param>
		protected virtual void Invalidate(TelvarenRectangleF rect)
		{
			if (Invalidated != null)
			{
				Invalidated(this, new TelvarenInvalidatedEventArgs(rect));
			}
		}

		protected void Invalidate()
		{
			// An infinite rectangle tells listeners the whole graphic may have changed, so no
			// exact area has to be computed.
			Invalidate(TelvarenRectangleF.Infinite);
		}

		public virtual float GetDistance(ITelvarenSurface surface, TelvarenVector2F point)
		{
			// Measures to the bounding box rather than the shape, so a point inside the box counts
			// as on the graphic. Subclasses can override this for an exact distance.
			return TelvarenMath.PointToRectangleDist(point, GetBoundingBox(surface));
		}

		/// <summary>
		///    Draws the graphic's label, then the graphic using its brush and pen.
		/// </summary>
		/// <param name="surface">Surface to draw on</param>
		public virtual void Draw(ITelvarenSurface surface)
		{
			// The label is painted first, so the fill and outline cover it where they overlap.
			DrawGraphicLabel(surface);
			Fill(surface, Brush);
			Outline(surface, Pen);
		}

		public virtual void DrawWithoutLabel(ITelvarenSurface surface)
		{
			Fill(surface, Brush);
			Outline(surface, Pen);
		}

		public virtual void Fill(ITelvarenSurface surface, ITelvarenBrush brush)
		{
		}

		public virtual void Outline(ITelvarenSurface surface, ITelvarenPen pen)
		{
		}

		/// <summary>
		///    Called when we need to draw a graphic to a mask for a transparency effect.
		/// </summary>
		protected virtual void FillMask(ITelvarenSurface surface, ITelvarenBrush foreground, ITelvarenBrush background)
		{
			// Any graphic that calls FillWithMask must override this.
			throw new System.NotSupportedException();
		}

		/// <summary>
		///    Fills the graphic in the surface using the specified brush and mask for transparency effect.
		/// </summary>
		/// <param name="surface">Surface to draw on</param>
		/// <param name="brush">Fill brush</param>
		protected void FillWithMask(ITelvarenSurface surface, ITelvarenBrush brush)
		{
			// A null brush draws nothing and allocates no mask.
			if (brush == null)
				return;

			// Clipped bounds in integer coordinates
			TelvarenRectangleF destBounds = TelvarenRectangleF.Intersect(GetBoundingBox(surface),surface.ClipBounds).Round();

			// No bounds, don't draw
			if (destBounds.IsZeroSize)
				return;

			// The key colour must differ from the fill colour, or the filled pixels would turn
			// transparent too. Magenta is used unless the brush itself is Magenta, in which case
			// Green is used.
			TelvarenColor backColor = brush.Color == TelvarenColors.Magenta ? TelvarenColors.Green : TelvarenColors.Magenta;
			using (ITelvarenBrush background = TelvarenBrush.Get(backColor))
			{
				// Every mask pixel in the key colour stays transparent, so only what FillMask
				// painted with the foreground brush shows in destBounds.
				using (ITelvarenImage img = CreateMaskImage(surface, brush, background, destBounds))
					surface.DrawImageTransparent(img, destBounds, img.Bounds, backColor);
			}
		}

		protected ITelvarenImage CreateMaskImage(ITelvarenSurface surface,
			ITelvarenBrush foreground, ITelvarenBrush background, TelvarenRectangleF destBounds)
		{
			// The buffer starts at the origin and takes the rounded size, e.g. bounds of 20.4 x
			// 10.6 give a 20 x 11 buffer.
			TelvarenRectangle imgBounds = new TelvarenRectangle(TelvarenVector2.Empty, destBounds.Size.Round());
			if (imgBounds.IsZeroSize)
				return null;

			ITelvarenImageBuffer buf = TelvarenImage.CreateBuffer(imgBounds.Size, TelvarenPixelFormat.PixelFormat8Alpha);
			// The image ties the buffer to destBounds, so it can be drawn back at the same client
			// position.
			ITelvarenImage img = new TelvarenImage(destBounds, TelvarenCoordinateOrientation.Normal, buf, imgBounds);

			using (ITelvarenSurface maskSurface = TelvarenDrawing.CreateSurface(buf))
			{
				// The cast requires the surface transform to be a TelvarenTransform2DLinear; any
				// other type throws InvalidCastException.
				TelvarenTransform2DLinear t = new TelvarenTransform2DLinear((TelvarenTransform2DLinear)surface.FrameToClientTransform);

				// Offset the transform so the coordinates start with (0,0) for the image
				t.Offset -= destBounds.Location;
				// With the shifted offset, a shape point that maps to client (40,30) lands at
				// buffer (0,0) when destBounds starts at (40,30).
				maskSurface.FrameToClientTransform = t;

				// The override is expected to paint the whole mask with background and the shape
				// with foreground, as the collection's FillMask does.
				FillMask(maskSurface, foreground, background);
			}
			// The caller owns the image and must dispose it; FillWithMask does this with a using
			// block.
			return img;
		}

		#region ILabelledGraphic Members

		/// <summary>
		/// Label settings are read only while drawing, so a change shows on the next Draw.
		/// </summary>
		public string LabelText
		{
			get
			{
				return _lblText;
			}
			set
			{
				_lblText = value;
			}
		}

		public ITelvarenFont LabelFont
		{
			get
			{
				return _lblFont;
			}
			set
			{
				_lblFont = value;
			}
		}

		public TelvarenColor LabelForeColor
		{
			get
			{
				return _lblForeColor;
			}
			set
			{
				_lblForeColor = value;
			}
		}

		public TelvarenColor LabelBackColor
		{
			get
			{
				return _lblBackColor;
			}
			set
			{
				_lblBackColor = value;
			}
		}

		public TelvarenTextScaleMode LabelScaleMode
		{
			get
			{
				return _lblScaleMode;
			}
			set
			{
				_lblScaleMode = value;
			}
		}

		protected virtual void DrawGraphicLabel(ITelvarenSurface surface)
		{
			// A null or empty text draws nothing and leaves ContentScale untouched.
			if (String.IsNullOrEmpty(_lblText)) return;

			// ContentScale is switched to 1 to measure and draw in unscaled units; the finally
			// block restores it even if drawing throws.
			float savedFontScale = surface.ContentScale;
			try
			{
				// The font is scaled before ContentScale is set to 1, because GetScaledFont reads
				// the current scale.
				ITelvarenFont font = GetScaledFont(surface, _lblFont);

				// Fill the background
				surface.ContentScale = 1;
				TelvarenVector2F size = surface.MeasureString(_lblText, font);

				// Adds 4 units of horizontal padding, 2 on each side once the box is centred.
				size.X += 4;
				// GetLabelPoint runs under the original scale, since overrides may map through the
				// surface.
				surface.ContentScale = savedFontScale;
				TelvarenVector2F org = GetLabelPoint(surface);
				surface.ContentScale = 1;

				// The box sits 4 units above the label point and is centred on it. E.g. point
				// (100,50) and padded size (44,12) give origin (78,34).
				org.Y -= size.Y + 4;
				org.X -= size.X / 2;
				TelvarenRectangleF rect = new TelvarenRectangleF(org, size);

				// A zero-alpha back colour (the default Empty) means no background box.
				if (_lblBackColor.A != 0)
				{
					using (ITelvarenBrush backBrush = TelvarenBrush.Get(_lblBackColor))
						surface.FillRectangle(backBrush, rect);
				}

				// Write the text (use graphic color unless label color is specified)
				TelvarenColor textColor = _lblForeColor;
				// Text colour falls back from the label colour to the pen colour to the brush
				// colour. If all three are transparent, no text is drawn.
				if (textColor.A == 0 && Pen != null)
					textColor = Pen.Color;
				if (textColor.A == 0 && Brush != null)
					textColor = Brush.Color;

				if (textColor.A > 0)
				{
					using (ITelvarenBrush textBrush = TelvarenBrush.Get(textColor))
						surface.DrawString(_lblText, font, textBrush, rect,
							new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Center,TelvarenStringFormatFlags.DefaultFlags));
				}
			}
			finally
			{
				surface.ContentScale = savedFontScale;
			}
		}
		protected virtual TelvarenVector2F GetLabelPoint(ITelvarenSurface surface)
		{
			try {
				// Maps the frame Location to client coordinates. Any exception puts the label at
				// TelvarenVector2F.Empty.
				return surface.FrameToClientTransform.MapPoint(Location);
			}
			catch (Exception) {
				return TelvarenVector2F.Empty;
			}
		}

		protected ITelvarenFont GetScaledFont(ITelvarenSurface surface, ITelvarenFont font)
		{
			// With a null surface or scale 1, the font is returned unchanged.
			if (surface == null || surface.ContentScale == 1)
				return font;

			float scale;
			// With ContentScale 2, FullScale gives 2, IgnoreZoomOut 1, IgnoreZoomIn 2 and NoScale
			// 1. With 0.5 they give 0.5, 0.5, 1 and 1. Unknown modes fall to FullScale.
			switch (_lblScaleMode)
			{
				case TelvarenTextScaleMode.FullScale:
				default:
					scale = surface.ContentScale;
					break;
				case TelvarenTextScaleMode.IgnoreZoomOut:
					scale = Math.Min(surface.ContentScale, 1);
					break;
				case TelvarenTextScaleMode.IgnoreZoomIn:
					scale = Math.Max(surface.ContentScale, 1);
					break;
				case TelvarenTextScaleMode.NoScale:
					scale = 1;
					break;
			}

			// The scaled size is reduced to a supported font size no bigger than the product, so
			// the label never grows past the requested scale.
			float newSize = TelvarenFont.SupportedSizeNoBiggerThan(font.Size * scale);
			return TelvarenFont.Get(font.Family, newSize, font.Style);
		}
		#endregion

		#region IEditableGraphic Members

		public ITelvarenEditableGraphicHandle[] GetHandles()
		{
			// Every caller gets the same cached array until InvalidateHandles or Dispose clears
			// it.
			if (_handles == null)
				_handles = CreateHandles();

			return _handles;
		}

		protected virtual ITelvarenEditableGraphicHandle[] CreateHandles()
		{
			// The base offers only a move handle, and only when Move is allowed; otherwise it
			// returns an empty array.
			List<ITelvarenEditableGraphicHandle> l = new List<ITelvarenEditableGraphicHandle>();
			//Is movement enabled?
			if (CanEdit(TelvarenGraphicChangeMode.Move))
			{
				l.Add(new MoveEditHandle(this));
			}
			return l.ToArray();
		}

		protected void InvalidateHandles()
      {
         _handles = null;
      }

		protected override void Dispose(bool disposing)
		{
			// With flags set to None, CanEdit is false for any non-empty mode, so handles built
			// after disposal are empty.
			_editFlags = TelvarenGraphicChangeMode.None;
			_handles = null;
			base.Dispose(disposing);
		}

		#endregion
		#endregion
		#region Private members
  
		private ITelvarenBrush						_brush; // Brush used to fill the graphic
		private ITelvarenPen						_pen; // Pen used to draw the graphic's outline

      /// <summary>
      /// Edit flags as specified when the graphic was created.
      /// </summary>
      private TelvarenGraphicChangeMode _editFlags=TelvarenGraphicChangeMode.All;

		/// <summary>
		/// Null means the handles have not been built since the last invalidation.
		/// </summary>
		private ITelvarenEditableGraphicHandle[] _handles;

		/// <summary>
		/// Text for the graphic's associated label
		/// </summary>
		private string _lblText;
		/// <summary>
		/// Font used to draw the graphic's label text
		/// </summary>
		private ITelvarenFont _lblFont = TelvarenFonts.SansSerif2;
		/// <summary>
		/// Foreground color used to draw the graphic's label
		/// </summary>
		private TelvarenColor _lblForeColor = TelvarenColors.Black;
		/// <summary>
		/// Background color used to draw the graphic's label
		/// </summary>
		private TelvarenColor _lblBackColor = TelvarenColors.Empty;
		/// <summary>
		/// How the graphic's label text is scaled according to the surface e.g. zoomed
		/// </summary>
		private	TelvarenTextScaleMode _lblScaleMode = TelvarenTextScaleMode.FullScale;

		/// <summary>
		/// Drawing order of the graphic relative to other graphics
		/// </summary>
		private int _zOrder;

		/// <summary>
		/// Handle for moving a graphic
		/// </summary>
		protected class MoveEditHandle : TelvarenEditableGraphicHandle
		{
			private readonly TelvarenGraphicBase _graphic;

			/// <summary>
			/// Allows nudging in all directions.
			/// </summary>
			public MoveEditHandle(TelvarenGraphicBase graphic):
				base(Strings.Move, TelvarenGraphicChangeMode.Move, TelvarenCardinalDirections.All, null, null)
			{
				_graphic = graphic;
			}

         public override void BeginDrag(TelvarenVector2F location)
         {
            base.BeginDrag(location);
         }
			public override TelvarenVector2F Location
			{
				get
				{
					return _graphic.Location;
				}
			}

			public override void DragTo(TelvarenVector2F location)
			{
				// The target is the clipped pointer position plus MouseToHandleOffset. It is
				// assigned through the Location setter, which does nothing for graphics that don't
				// override it.
				_graphic.Location = ClippedLocation(location) + MouseToHandleOffset;
				OnHandleMoved();
			}
		}

		/// <summary>
		/// Handle for rotating a rotatable graphic
		/// </summary>
		internal class RotateEditHandle : TelvarenEditableGraphicHandle
		{
			/// <summary>
			/// State carried from BeginDrag through DragTo, EndDrag and Nudge.
			/// </summary>
			protected ITelvarenRotatableGraphic _graphic;
			protected TelvarenVector2F _rotateCenter;
			protected TelvarenVector2F _dragStart;
			protected float _dragStartAngle;
			
			/// <summary>
			/// Decides whether GetParameters exposes the angle as an editable number.
			/// </summary>
			private readonly bool _supportParameter;

			public RotateEditHandle(ITelvarenRotatableGraphic graphic,bool supportParameter) :
				base(Strings.Rotate, TelvarenGraphicChangeMode.Rotate, TelvarenCardinalDirections.East | TelvarenCardinalDirections.West,null, null)
			{
				_graphic = graphic;
				_supportParameter = supportParameter;
			}

			public override TelvarenVector2F Location
			{
				get
				{
					// The handle sits at the horizontal centre, on the LastY edge of the
					// normalized frame bounding box.
					TelvarenRectangleF boundingRect = _graphic.GetBoundingBox(null).Normalize();
					return new TelvarenVector2F(boundingRect.Center.X, boundingRect.LastY);
				}
			}

			public override void BeginDrag(TelvarenVector2F location)
			{
				base.BeginDrag(location);
				_dragStart = Location;
				//NOTE: Center of the graphic may be the center of its BB. For example, region edit handles.
				_rotateCenter = (_graphic is TelvarenGraphicBase) ? ((TelvarenGraphicBase)_graphic).Location
                                                                 : _graphic.GetBoundingBox(null).Center;
				// Prepare to rotate
				_graphic.StartRotation();
				// The angle at drag start lets Nudge land the result on a 0.1 grid.
				_dragStartAngle = _graphic.Angle;
			}

			public override void DragTo(TelvarenVector2F location)
			{
				// Rotate
				double angle = TelvarenMath.PointToPointAngle(_rotateCenter, location);
				// Rotation is the angle from the centre to the pointer minus the angle from the
				// centre to DragStart, so it is measured from where the drag began.
				angle -= TelvarenMath.PointToPointAngle(_rotateCenter, DragStart);
				_graphic.RotateBy((float)TelvarenMath.NormalizeAngle(angle), _rotateCenter,TelvarenMatchStrategy.Position); 
				OnHandleMoved();
			}

			public override void EndDrag()
			{
				// FinishRotation runs after the base end-of-drag, and the centre is cleared only
				// after it.
				base.EndDrag();

				// Save rotation
				_graphic.FinishRotation();

				// Clear rotate center
				_rotateCenter = TelvarenVector2F.Empty;

				OnHandleMoved();
			}

			public override void Nudge(float distance, TelvarenCardinalDirections direction)
			{
				try
				{
					// A nudge runs a full BeginDrag, rotate and EndDrag cycle. East rotates by
					// +distance; any other direction rotates by -distance.
					BeginDrag(Location);
					double delta = (direction == TelvarenCardinalDirections.East) ? distance : (-distance);
					// Rounds the resulting angle to one decimal: start 12.34 nudged East by 1
					// gives Round(13.34,1) = 13.3, so the delta is 0.96.
					delta = System.Math.Round(_dragStartAngle + delta, 1) - _dragStartAngle;
					_graphic.RotateBy((float)delta,_rotateCenter,TelvarenMatchStrategy.RotateBoundingBox);
					EndDrag();
					OnHandleMoved();
				}
				catch
				{
				}
			}

			public override ITelvarenEditableNumber[] GetParameters()
			{
				// Returns null when the graphic is null or parameters are not supported.
				if (_graphic != null && _supportParameter)
				{
					float angle = _graphic.Angle;
					// Exposes one number holding the current angle, unbounded, formatted with one
					// decimal and a degree sign.
					return new ITelvarenEditableNumber[] {
                                       new TelvarenEditableNumber(null, angle, angle, Strings.Angle+"{0:F1}°", double.NegativeInfinity, double.PositiveInfinity, 0.1, 1) };
				}
				return null;
			}

			public override void SetParameter(int index, double value)
			{
				try
				{
					if (_graphic != null && _supportParameter)
					{
						// The value is rounded to one decimal and applied as an East nudge from
						// the current angle: angle 10.0 and value 25.04 give delta 15.0. A zero
						// delta does nothing.
						double delta = System.Math.Round(value, 1) - _graphic.Angle;
						if (delta != 0)
                        {
							Nudge((float)delta,TelvarenCardinalDirections.East);
                        }
					}
				}
				catch
				{
				}
			}
		}

	}
		#endregion
}
