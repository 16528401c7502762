using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing.Implementation
{
	using Strings = Cognex.Telvaren.Core.Strings;
	/// <summary>
	/// Represents a TelvarenGraphic that renders a TelvarenFlexRegion as a curved or straight masked stripe,
	/// such as a bar code area.
	/// </summary>
	[TelvarenSerializable]
	public class TelvarenGraphicMaskedFlexRegion : TelvarenGraphicFlexRegion
	{
		#region Constructors

		/// <summary>
		/// Constructs a TelvarenGraphicMaskedFlexRegion from the specified values.
		/// </summary>
		/// <param name="brush">The brush with which to fill this TelvarenGraphicFlexRegion.</param>
		/// <param name="pen">The pen with which to outline this TelvarenGraphicFlexRegion.</param>
		/// <param name="shape">The TelvarenFlexRegion that this TelvarenGraphicFlexRegion will draw.</param>
		/// <param name="hatchColor">
		/// The color of the TelvarenGraphicMaskedFlexRegion's hatch pattern. May be TelvarenColor.Empty to use the Pen's color.
		/// </param>
		/// <param name="drawAxis">
		/// The orientation of the default coordinate axes for the graphic, within the parent coordinate system.
		/// </param>
		public TelvarenGraphicMaskedFlexRegion(
				ITelvarenBrush brush,
				ITelvarenPen pen,
				TelvarenFlexRegion shape,
				TelvarenColor hatchColor,
				DrawAxis drawAxis
		)
				: base(brush, pen, shape, widthInvariantHeightChange: true, drawAxis: drawAxis)
		{
			_hatchColor = hatchColor;
		}

		private TelvarenGraphicMaskedFlexRegion()
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Creates an exact copy of this TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		/// <returns>An exact copy of this TelvarenGraphicMaskedFlexRegion.</returns>
		public override object Clone()
		{
			var clone = new TelvarenGraphicMaskedFlexRegion(Brush, Pen, Shape, HatchColor, this.DrawAxis);
			clone._maskSubregionDefs = new List<MaskSubregionDef>(_maskSubregionDefs);
			return clone;
		}

		/// <summary>
		/// Gets or sets this TelvarenGraphicMaskedFlexRegion's MaskSubregionDefs.
		/// </summary>
		public MaskSubregionDef[] MaskSubregionDefs
		{
			get { return _maskSubregionDefs.ToArray(); }
			set
			{
				_maskSubregionDefs = new List<MaskSubregionDef>(value);
				// The cached section graphics are cleared so they are rebuilt from the new defs on
				// the next request.
				_maskSubregions.Clear();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the HatchColor for this TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		/// <remarks>
		/// When this property is set to TelvarenColor.Empty, the Pen's color will be used to determine the HatchColor.
		/// </remarks>
		public TelvarenColor HatchColor
		{
			get { return _hatchColor; }
			set
			{
				if (_hatchColor == value)
				{
					return;
				}

				_hatchColor = value;
				// Dropping the transparent brush forces UpdateHatch to rebuild the hatch brush
				// with the new color on the next draw.
				if (_transparentBrush != null)
				{
					_transparentBrush.Dispose();
				}
				_transparentBrush = null;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets the active HatchColor for this TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		/// <remarks>
		/// When the HatchColor property is set to TelvarenColor.Empty, the Pen's color will be used to determine the HatchColor.
		/// </remarks>
		public TelvarenColor ActiveHatchColor
		{
			// Empty means the hatch follows the pen color.
			get { return _hatchColor == TelvarenColors.Empty ? Pen.Color : _hatchColor; }
		}

		/// <summary>
		/// Draws this TelvarenGraphicMaskedFlexRegion onto the specified surface.
		/// </summary>
		/// <param name="surface">The surface on which to draw this TelvarenGraphicMaskedFlexRegion.</param>
		public override void Draw(ITelvarenSurface surface)
		{
			var dims = GetDimensions();

			UpdateHatch();

			foreach (var sub in GetMaskSubregions())
			{
				// Determine the subdef's part of the image and make surface that contains just the subdef.
				var subBounds = TelvarenRectangleF.Intersect(sub.GetBoundingBox(surface).Normalize().Ceiling(), surface.ClipBounds).Ceiling();
				// Sections that are fully clipped are skipped, which also avoids creating a
				// zero-size image.
				if (!subBounds.IsZeroSize)
				{
					using (var subImage = new TelvarenImage(subBounds.Size))
					{
						using (var subSurface = TelvarenDrawing.CreateSurface(subImage))
						{
							var subTransform = new TelvarenTransform2DLinear((TelvarenTransform2DLinear) surface.FrameToClientTransform);
							// Shifting the transform by the sub-image origin maps frame
							// coordinates into the small image instead of the full surface.
							subTransform.Offset -= subBounds.Location;
							subSurface.FrameToClientTransform = subTransform;
							subSurface.FillRectangle(_transparentBrush, subImage.Bounds);
							sub.Fill(subSurface, _hatchBrush);
						}
						surface.DrawImageTransparent(subImage, subBounds, subImage.Bounds, _transparentColor);
					}

					sub.Outline(surface, Pen);
				}
			}

			if (CenterLinePen != null)
			{
				surface.DrawPolyline(CenterLinePen, surface.FrameToClientTransform, dims.ToCenterline(0.5f));
			}

			// The region polygon is drawn after the sections, so it sits on top of the hatching.
			surface.DrawPolygon(Brush, Pen, surface.FrameToClientTransform, dims.ToPolygon(0.5f));

			var quaterPoints = DrawAxisLabels(surface, AxisPointToQuater);
			DrawRegionLabel(surface, quaterPoints);
		}

		#endregion

		#region Private data fields

		private ITelvarenPatternBrush _hatchBrush;
		private TelvarenColor _hatchColor;
		private TelvarenColor _transparentColor = TelvarenColors.Magenta;
		private ITelvarenBrush _transparentBrush;

		private List<MaskSubregionDef> _maskSubregionDefs = new List<MaskSubregionDef>();
		private readonly List<TelvarenGraphicFlexRegion> _maskSubregions = new List<TelvarenGraphicFlexRegion>();

		#endregion

		#region Public types

		/// <summary>
		/// Defines a masked subregion of a TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		public struct MaskSubregionDef
		{
			/// <summary>
			/// The offset of this TelvarenGraphicMaskedFlexRegion's mask subregion from its centerline.
			/// </summary>
			public float Start;

			/// <summary>
			/// The width of this TelvarenGraphicMaskedFlexRegion's mask subregion from its centerline.
			/// </summary>
			public float Width;

			/// <summary>
			/// Gets this MaskSubregionDef's end distance from its centerline. This value is Start + Width and is a read-only
			/// value.
			/// </summary>
			public float End
			{
				get { return Start + Width; }
			}

			/// <summary>
			/// Gets this MaskSubregionDef's centerline. This value is Start + Width / 2.
			/// </summary>
			public float Center
			{
				get { return Start + Width / 2f; }
			}

			/// <summary>
			/// Construct a MaskSubregionDef structure from explicit values.
			/// </summary>
			/// <param name="start">The offset of this MaskSubregionDef from the centerline, in pixels.</param>
			/// <param name="width">The width of this MaskSubregionDef in pixels.</param>
			public MaskSubregionDef(float start, float width)
			{
				Start = start;
				Width = width;
			}
		}

		#endregion Public types

		#region Private methods

		/// <summary>
		/// Gets the mask subregions identified by each MaskSubregionDef. The TelvarenGraphicFlexRegion graphics that represent
		/// these subregions are updated by this method to avoid allocating new TelvarenGraphicFlexRegions if they already
		/// exist.
		/// </summary>
		public TelvarenGraphicFlexRegion[] GetMaskSubregions()
		{
			int numMaskSubregionDefs = _maskSubregionDefs.Count;
			// Cached graphics are rebuilt only when the number of defs changes. Otherwise each one
			// has its shape replaced in place, so no new graphic objects are allocated on every
			// draw.
			if (_maskSubregions.Count != numMaskSubregionDefs)
			{
				_maskSubregions.Clear();
			}

			float curve = Shape.Curve;
			float startAngle = Shape.Angle;
			float endAngle = startAngle + curve;
			float sizeX = Shape.Size.X;
			float sizeY = Shape.Size.Y;
			float leftWidth = 0f;
			var dims = GetDimensions();
			var center = dims.OuterArc.Center;
			float radius = dims.OuterArc.Radius;

			// With zero or negative length, no sections are built. Only the cache, cleared above
			// when counts differ, is returned.
			if (sizeX > 0f)
			{
				for (int i = 0; i < numMaskSubregionDefs; i++)
				{
					var sub = MaskSubregionDefs[i];
					// Clamping start to the previous section's end and to the stripe length, and
					// end to at least start, keeps sections in order, free of overlap and within
					// the stripe. For example, with sizeX 100, previous end 30 and a def of (20,
					// 50), the section becomes 30..70.
					float start = Math.Min(Math.Max(leftWidth, sub.Start), sizeX);
					float end = Math.Min(Math.Max(start, sub.End), sizeX);
					leftWidth = end;

					var subShape = new TelvarenFlexRegion(TelvarenVector2F.Empty, new TelvarenVector2F(end - start, sizeY), startAngle, 0f);
					// subFraction is the share of the stripe length before this section's start.
					// It places a straight section by blending corners 0 and 1, and a curved one
					// by blending the start and end angles.
					float subFraction = start / sizeX;

					if (dims.IsCurved)
					{
						// The section's start angle is interpolated along the sweep. With Angle
						// 10, Curve 60 and subFraction 0.25, it is 0.75*10 + 0.25*70 = 25 degrees.
						double subAngle = (1f - subFraction) * startAngle + subFraction * endAngle;
						subAngle = TelvarenMath.NormalizeAngle(subAngle);
						subShape.Angle = (float) subAngle;
						subAngle *= Math.PI / 180;
						subShape.Location = center - new TelvarenVector2F((float) Math.Sin(subAngle) * radius,
								(float) Math.Cos(subAngle) * radius);
						// The curve is scaled by the section's share of the length. A 20-wide
						// section of a 100-long stripe with curve 60 sweeps 12 degrees.
						subShape.Curve = (end - start) / sizeX * curve;
					}
					else
					{
						subShape.Location = dims.CornerPoints[0] * (1 - subFraction) + dims.CornerPoints[1] * subFraction;
					}

					if (i < _maskSubregions.Count)
					{
						_maskSubregions[i].Shape = subShape;
					}
					else
					{
						_maskSubregions.Add(new TelvarenGraphicFlexRegion(null, Pen, subShape, this.DrawAxis));
					}
				}
			}

			return _maskSubregions.ToArray();
		}

		/// <summary>
		/// Updates the hatching for this TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		protected void UpdateHatch()
		{
			TelvarenColor c = Pen.Color;

			// The transparent key color is derived from the pen color by XOR-ing each channel with
			// 0x48. This keeps the key distinct from the pen color, so outlines and hatching are
			// not keyed out when the sub-image is composited.
			TelvarenColor newTransparentColor = new TelvarenColor((byte)(c.R ^ 0x48), (byte)(c.G ^ 0x48), (byte)(c.B ^ 0x48));
			// The brushes are rebuilt only when the pen color changes or the HatchColor setter has
			// dropped the transparent brush. Otherwise they are reused.
			if (_transparentBrush == null || _transparentColor != newTransparentColor)
			{
				if (_transparentBrush != null)
				{
					_transparentBrush.Dispose();
				}
				_transparentColor = newTransparentColor;
				_transparentBrush = TelvarenBrush.Get(_transparentColor);

				if (_hatchBrush != null)
				{
					_hatchBrush.Dispose();
				}
				ITelvarenImage sysHatchImage = TelvarenDrawing.GetHatchImage(TelvarenHatchStyle.Backward, ActiveHatchColor, _transparentColor);
				_hatchBrush = TelvarenBrush.Get(sysHatchImage);
			}
		}

		/// <summary>
		/// Updates the definition of an indexed MaskSubregionDef.
		/// </summary>
		/// <param name="index">The 0-based index of the MaskSubregionDef to update.</param>
		/// <param name="newDef">The new MaskSubregionDef.</param>
		/// <example>
		/// If this TelvarenGraphicMaskedFlexRegion's values for start offset and width were 10 and 20, and Update(1, (12, 34))
		/// was called, then the new definition will cause the subregion to begin 12 pixels from the TelvarenGraphicMaskedFlexRegion's
		/// centerline and have a width of 34 pixels. 
		/// </example>
		internal void UpdateSubregion(int index, MaskSubregionDef newDef)
		{
			// An index past the end is ignored rather than added.
			if (index < _maskSubregionDefs.Count)
			{
				_maskSubregionDefs[index] = newDef;
				Invalidate();
			}
		}

		/// <summary>
		/// Creates the ITelvarenEditableGraphicHandles for this TelvarenGraphicMaskedFlexRegion.
		/// </summary>
		/// <returns>An array of ITelvarenEditableGraphicHandles for this TelvarenGraphicMaskedFlexRegion.</returns>
		protected override ITelvarenEditableGraphicHandle[] CreateHandles()
		{
			var handles = new List<ITelvarenEditableGraphicHandle>(base.CreateHandles());

			if (CanEdit(TelvarenGraphicChangeMode.AllChanges))
			{
				// Each section gets three handles: start edge (moves start only), middle (moves
				// both, keeping width), and end edge (moves end only).
				for (int i = 0; i < _maskSubregionDefs.Count; i++)
				{
					handles.Add(new AdjustSubregionHandle(Strings.Resize, TelvarenGraphicChangeMode.Size,
							TelvarenCardinalDirections.X, this, i, true, false));
					handles.Add(new AdjustSubregionHandle(Strings.Move, TelvarenGraphicChangeMode.Position,
							TelvarenCardinalDirections.X, this, i, true, true));
					handles.Add(new AdjustSubregionHandle(Strings.Resize, TelvarenGraphicChangeMode.Size,
							TelvarenCardinalDirections.X, this, i, false, true));
				}
			}

			return handles.ToArray();
		}

		#endregion

		#region Handles

		/// <summary>
		/// Provides a handle for editing a TelvarenGraphicMaskedFlexRegion's subregions.
		/// </summary>
		internal class AdjustSubregionHandle : TelvarenEditableGraphicHandle
		{
			private readonly TelvarenGraphicMaskedFlexRegion _graphic;
			private readonly int _index;

			private float _minimum;
			private float _maximum;

			private readonly bool _movesStart;
			private readonly bool _movesEnd;

			private MaskSubregionDef _originalSubregion;
			TelvarenFlexRegionDimensions _originalDimensions;

			public AdjustSubregionHandle(string displayName,
					TelvarenGraphicChangeMode changeMode,
					TelvarenCardinalDirections nudgeDirections,
					TelvarenGraphicMaskedFlexRegion graphic,
					int index,
					bool movesStart,
					bool movesEnd) : base(displayName, changeMode, nudgeDirections, null, null)
			{
				_graphic = graphic;
				_index = index;
				_movesStart = movesStart;
				_movesEnd = movesEnd;
			}

			public override void BeginDrag(TelvarenVector2F location)
			{
				var subregions = _graphic.MaskSubregionDefs;
				int numberOfSubregions = subregions.Length;
				if (subregions == null || _index >= numberOfSubregions)
				{
					return;
				}

				var subregion = subregions[_index];

				float fullWidth = _graphic.Shape.Size.X;

				// If the subregion is beyond the end of the stripe, shrink it.
				if (subregion.End > fullWidth)
				{
					subregion.Width = fullWidth - subregion.Start;
					_graphic.UpdateSubregion(_index, subregion);
					// Treating this index as the last one makes the limits below use the stripe
					// length as the upper bound.
					numberOfSubregions = _index + 1;
					OnHandleMoved();
				}

				// The subregions cannot overlap.

				if (!_movesEnd)
				{
					// A start handle may range from the previous section's end up to this
					// section's own end, which stops the width from going negative.
					_minimum = _index == 0 ? 0f : subregions[_index - 1].End;
					_maximum = Math.Min(fullWidth, subregion.End);
				}
				else if (!_movesStart)
				{
					_minimum = subregion.Start;
					_maximum = _index > numberOfSubregions - 2 ? fullWidth : subregions[_index + 1].Start;
				}
				else
				{
					// The middle handle drags the center. Its limits are inset by half the width,
					// so the whole section stays between its neighbours. With neighbours at 10 and
					// 50 and width 20, the center may range from 20 to 40.
					float halfWidth = subregion.Width / 2f;
					_minimum = (_index == 0 ? 0f : subregions[_index - 1].End) + halfWidth;
					_maximum = (_index > numberOfSubregions - 2 ? fullWidth : subregions[_index + 1].Start) - halfWidth;
				}

				// If the minimum allowed point is greater than the maximum allowed
				// point, then the subregions already overlap, so no edit is available.
				if (_minimum - _maximum > 0)
				{
					_minimum = _maximum = 0;
					return;
				}

				_originalSubregion = subregion;
				_originalDimensions = _graphic.GetDimensions();
				base.BeginDrag(location);
			}

			public override void DragTo(TelvarenVector2F location)
			{
				// The distance is measured against the dimensions captured at drag start, so moves
				// stay consistent during the drag.
				var centerlineDistance = GetCenterlineDistance(location, _originalDimensions);

				var subregion = _originalSubregion;
				if (!_movesEnd)
				{
					subregion.Start = centerlineDistance;
					// Moving the start keeps the end fixed by changing the width by the opposite
					// amount.
					subregion.Width += _originalSubregion.Start - centerlineDistance;
				}
				else if (!_movesStart)
				{
					subregion.Width = centerlineDistance - subregion.Start;
				}
				else
				{
					subregion.Start = centerlineDistance - subregion.Width / 2f;
				}

				_graphic.UpdateSubregion(_index, subregion);
				OnHandleMoved();
			}

			/// <summary>
			/// Returns handle locations aimed at the specific edge and midpoint of the subregion
			/// </summary>
			public override TelvarenVector2F Location
			{
				get
				{
					var dims = _graphic.GetDimensions();
					try
					{
						var subregion = _graphic._maskSubregionDefs[_index];
						// If the subregion is past the end of the flex, its handles are useless.
						float fullWidth = _graphic.Shape.Size.X;
						// A section starting past the stripe end has no handle position, so
						// Invalid is returned.
						if (subregion.Start > fullWidth)
						{
							return TelvarenVector2F.Invalid;
						}

						float centerlineDistance = !_movesEnd ? subregion.Start : !_movesStart
								? Math.Min(subregion.End, fullWidth) : Math.Min(subregion.Center, fullWidth);

						return GetHandleLocation(centerlineDistance, dims);
					}
					catch
					{
						return TelvarenVector2F.Invalid;
					}
				}
			}

			public override void EndDrag()
			{
				base.EndDrag();
				_originalSubregion = new MaskSubregionDef(0f, 0f);
				_minimum = _maximum = 0;
			}

			public override void Nudge(float distance, TelvarenCardinalDirections direction)
			{
				try
				{
					// A nudge is a complete drag: begin at the current handle, move by the
					// distance along the stripe, then end. This makes it obey the same limits as a
					// mouse drag.
					BeginDrag(Location);
					if (_minimum == 0 && _maximum == 0)
						return;
					MaskSubregionDef subregion = _originalSubregion;
					var centerlineDistance = !_movesEnd ?
							subregion.Start : !_movesStart ? subregion.End : subregion.Center;

					// The sign is reversed for the start handle.
					var sign = _movesEnd ? distance : -distance;
					float newCenterlineDistance;
					switch (direction)
					{
						case TelvarenCardinalDirections.East:
							newCenterlineDistance = centerlineDistance + sign;
							break;
						case TelvarenCardinalDirections.West:
							newCenterlineDistance = centerlineDistance - sign;
							break;
						default:
							newCenterlineDistance = centerlineDistance;
							break;
					}

					DragTo(GetHandleLocation(newCenterlineDistance, _originalDimensions));
					EndDrag();
				}
				catch { }
			}

			public override ITelvarenEditableNumber[] GetParameters()
			{
				if (_graphic == null)
				{
					return null;
				}

				float min, max, val;
				var subregions = _graphic.MaskSubregionDefs;
				int numberOfSubregions = subregions.Length;
				if (_index >= numberOfSubregions)
				{
					return new ITelvarenEditableNumber[0];
				}

				float graphicWidth = _graphic.Shape.Size.X;

				if (!_movesEnd)
				{
					val = subregions[_index].Width;
					min = 0f;
					// The largest width for the start handle is reached when start meets the
					// previous section's end, which gives end minus that end.
					max = subregions[_index].End - (_index == 0 ? 0f : subregions[_index - 1].End);
				}
				else if (!_movesStart)
				{
					val = subregions[_index].Width;
					min = 0f;
					max = (_index > numberOfSubregions - 2 ? graphicWidth : subregions[_index + 1].Start) -
							subregions[_index].Start;
				}
				else
				{
					val = subregions[_index].Center;
					var halfWidth = subregions[_index].Width / 2f;
					min = (_index == 0 ? 0f : subregions[_index - 1].End) + halfWidth;
					max = (_index > numberOfSubregions - 2 ? _graphic.Shape.Size.X : subregions[_index + 1].Start) - halfWidth;
				}

				return new ITelvarenEditableNumber[] {
						new TelvarenEditableNumber(null, val, val, (_movesStart && _movesEnd ? Strings.X : Strings.Width) + "{0:F1}",
								min, max, 0.1, 1)
				};
			}

			public override void SetParameter(int index, double value)
			{
				try
				{
					// Values are rounded to one decimal place to match the 0.1 step of the
					// editable number.
					float v = (float) Math.Round(value, 1);

					var subregions = _graphic.MaskSubregionDefs;
					var def = subregions[_index];

					if (!_movesEnd)
					{
						// Setting the width from the start handle keeps End fixed by moving Start
						// back by the width increase.
						def.Start -= v - def.Width;
						def.Width = v;
					}
					else if (!_movesStart)
					{
						def.Width = v;
					}
					else
					{
						// For the middle handle, the value is a new center. Start is shifted by
						// the difference and the width is kept.
						def.Start += v - def.Center;
					}

					_graphic.UpdateSubregion(_index, def);
					OnHandleMoved();
				}
				catch { }
			}

			protected float GetCenterlineDistance(TelvarenVector2F location, TelvarenFlexRegionDimensions dims)
			{
				var graphicWidth = _graphic.Shape.Size.X;
				if (graphicWidth <= 0)
				{
					return 0;
				}

				float centerlineDistance;
				if (dims.IsCurved)
				{
					var sweepCenter = dims.OuterArc.Center;
					var arcAngle = _graphic.Shape.Curve;
					var subtendedAngle = Math.Abs(arcAngle);
					// The angle from the sweep center is taken relative to corner 0 and flipped by
					// the curve's sign, so the result grows along the stripe in either bend
					// direction.
					var distFromStart = TelvarenMath.PointToPointAngle(sweepCenter, location + MouseToHandleOffset) -
							TelvarenMath.PointToPointAngle(sweepCenter,
									dims.CornerPoints[0]);
					distFromStart = TelvarenMath.NormalizeAngle(distFromStart * Math.Sign(arcAngle));

					if (subtendedAngle <= 0)
					{
						centerlineDistance = 0f;
					}
					else if (distFromStart <= subtendedAngle)
					{
						// The position is converted to a length in proportion to the swept angle.
						// At 15 of 60 degrees on a length of 100, it gives 25.
						centerlineDistance = (float) (distFromStart / subtendedAngle * graphicWidth);
					}
					else
					{
						// Angles beyond the sweep snap to whichever end is nearer. Those past the
						// midpoint of the gap, measured from the sweep end, go to 0.
						centerlineDistance = distFromStart >= subtendedAngle / 2 + 180 ? 0 : graphicWidth;
					}
				}
				else
				{
					var width = dims.GetUx(0f);
					var v = location + MouseToHandleOffset - dims.CornerPoints[0];
					// For a straight stripe, the offset from corner 0 is projected onto the length
					// axis.
					centerlineDistance = width.X * v.X + width.Y * v.Y;
				}

				// The result is always clamped to the limits set in BeginDrag.
				return Math.Max(Math.Min(centerlineDistance, _maximum), _minimum);
			}

			protected TelvarenVector2F GetHandleLocation(float centerlineDistance, TelvarenFlexRegionDimensions dims)
			{
				float w = _graphic.Shape.Size.X;
				// The fallback point lies one third of the way from corner 0 toward corner 3,
				// across the stripe.
				var fallback = (dims.CornerPoints[0] * 2 + dims.CornerPoints[3]) / 3;
				if (w <= 0)
				{
					return fallback;
				}

				TelvarenVector2F sweepCenter;
				if (dims.IsCurved)
				{
					sweepCenter = dims.OuterArc.Center;

					float arcAngle = _graphic.Shape.Curve;
					float radius = Math.Abs((dims.OuterArc.Radius + dims.InnerArc.Radius) / 2);
					// The handle radius sits one third across the stripe from the inner or outer
					// side, depending on the bend direction. This matches the one-third offset of
					// the straight case.
					float handleRadius = arcAngle >= 0
							? Math.Abs(dims.OuterArc.Radius + dims.InnerArc.Radius * 2) / 3
							: Math.Abs((dims.OuterArc.Radius * 2) + dims.InnerArc.Radius) / 3;

					if (radius <= 0)
					{
						return dims.CornerPoints[0];
					}

					// The length is converted to an angle along the mean radius, in degrees and
					// signed by the curve.
					double arcPosition = Math.Sign(arcAngle) * centerlineDistance / radius * 180 / Math.PI;
					double gripAngle = -TelvarenMath.PointToPointAngle(sweepCenter, dims.CornerPoints[0]);
					gripAngle = TelvarenMath.NormalizeAngle(gripAngle - arcPosition) * Math.PI / 180;

					return sweepCenter + new TelvarenVector2F((float) Math.Cos(gripAngle), (float) Math.Sin(gripAngle)) *
							handleRadius;
				}
				else
				{
					var width = dims.GetUx(0f);
					return fallback + width * centerlineDistance;
				}
			}
		}

		#endregion Handles
	}
}
