using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.InSight.Graphics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Math=System.Math;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Collection of static methods that help with conversions from <see cref="Cognex.Telvaren"/> objects to their SOLMETOR equivalent
	/// </summary>
	public static class TelvarenInSightConvert
	{
		/// <summary>
		/// Convert from <see cref="Cognex.InSight"/> to <see cref="Cognex.Telvaren.Data.TelvarenTableLocation"/>
		/// </summary>
		/// <param name="loc">cell location</param>
		/// <returns>converted cell location</returns>
		public static TelvarenTableLocation ToTelvarenTableLocation(this SolmetorCellLocation loc)
		{
			return new TelvarenTableLocation(loc.Sheet.Index, loc.Column, loc.Row);
		}

		/// <summary>
		/// Convert from <see cref="Cognex.Telvaren.Data.TelvarenTableLocation"/> to <see cref="Cognex.InSight"/>
		/// </summary>
		/// <param name="loc">cell location</param>
		/// <returns>converted cell location</returns>
		public static SolmetorCellLocation ToSolmetorCellLocation(this TelvarenTableLocation loc)
		{
			// Have to be careful here because we don't keep copies of the spreadsheet names
			// so we don't know what the original spreadsheet name was.  So create a temporary
			// sheet definition with an empty name.
			return new SolmetorCellLocation(new SolmetorSheetDefinition(loc.Sheet, string.Empty), loc.Row, loc.Column);
		}

		/// <summary>
		/// Convert from <see cref="Cognex.InSight"/> to <see cref="Cognex.Telvaren.Data.TelvarenTableRange"/>
		/// </summary>
		/// <param name="rng">cell location</param>
		/// <returns>converted cell location</returns>
		public static TelvarenTableRange ToTelvarenTableRange(this SolmetorCellRange rng)
		{
			return new TelvarenTableRange(ToTelvarenTableLocation(rng.Location), ToTelvarenTableLocation(rng.LastLocation));
		}

		/// <summary>
		/// Convert from <see cref="Cognex.Telvaren.Data.TelvarenTableRange"/> to <see cref="Cognex.InSight"/>
		/// </summary>
		/// <param name="rng">cell location</param>
		/// <returns>converted cell location</returns>
		public static SolmetorCellRange ToSolmetorCellRange(this TelvarenTableRange rng)
		{
			// Have to be careful here because we don't keep copies of the spreadsheet names
			// so we don't know what the original spreadsheet name was.  So create a temporary
			// sheet definition with an empty name.
			return new SolmetorCellRange(new SolmetorSheetDefinition(rng.Location.Sheet, string.Empty), rng.Location.Row, rng.Location.Column, rng.Rows, rng.Columns);
		}

		/// <summary>
		/// Convert a <see cref="Cognex.InSight.SolmetorImage"/> into a new instance of a <see cref="Cognex.Telvaren.Imaging.ITelvarenImage"/>
		/// </summary>
		/// <param name="image">image to convert</param>
		/// <returns>resulting TelvarenImage</returns>
		public static ITelvarenImage ToTelvarenImage(this object image)
		{
			SolmetorImage solmetorImage = (SolmetorImage)image;
			ITelvarenImageBuffer buffer = (ITelvarenImageBuffer)solmetorImage.Buffer;
			// When the native storage is itself an ITelvarenImageBuffer, it is used directly in
			// place of the wrapper. Otherwise it is handed back right away, so the image never
			// holds onto storage it cannot use.
			object nativeStorage = buffer.GetNativeStorage();
			if (nativeStorage is ITelvarenImageBuffer)
			{
				buffer = (ITelvarenImageBuffer)nativeStorage;
			}
			else
			{
				// release the native storage in the case we cannot use it directly
				buffer.ReleaseNativeStorage(nativeStorage);
			}
			Rectangle cropRegion = solmetorImage.CroppedRegion;
			// The crop origin is shifted by half a pixel, so integer pixel indices map to pixel
			// centres in the float rectangle. Example: a crop starting at (10, 20) becomes (9.5,
			// 19.5) with the same width and height.
			return new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(new TelvarenRectangleF(cropRegion.X - 0.5f, cropRegion.Y - 0.5f, cropRegion.Width, cropRegion.Height), TelvarenCoordinateOrientation.TopLeft, buffer, new TelvarenRectangle(0, 0, solmetorImage.Width, solmetorImage.Height));
		}

		/// <summary>
		/// Convert a graphics array from a cell to a usable graphics array
		/// </summary>
		/// <param name="graphics">graphics to be converted</param>
		/// <param name="cells">cells to aid in the conversion</param>
		/// <param name="cellTags">cell tag collection to aid in the conversion</param>
		/// <param name="forceUnique">force creation of a new object if true</param>
		/// <returns>TelvarenGraphics array</returns>
		public static ITelvarenGraphic[] ToTelvarenGraphics(this SolmetorGraphic[] graphics, SolmetorCellCollection cells, SolmetorCellTagCollection cellTags, bool forceUnique = false)
		{
			// The result keeps the input order, with null conversions removed. An empty input
			// gives an empty array.
			List<ITelvarenGraphic> gfxList = new List<ITelvarenGraphic>();
			foreach (SolmetorGraphic g in graphics)
			{
				ITelvarenGraphic gfx = ToTelvarenGraphic(g, cells, cellTags, forceUnique);
				if (gfx != null)
					gfxList.Add(gfx);
			}
			return gfxList.ToArray();
		}

		/// <summary>
		/// Convert to a TELVAREN graphic
		/// hack: We cache the converted TelvarenGraphics in the SolmetorGraphicBase.Ext member
		/// </summary>
		/// <param name="graphic">graphic to be converted</param>
		/// <param name="cells">cells to aid in the conversion</param>
		/// <param name="cellTags">cell tag collection to aid in the conversion</param>
		/// <param name="forceUnique">force creation of a new object if true</param>
		/// <returns>TelvarenGraphic object</returns>
		public static ITelvarenGraphic ToTelvarenGraphic(this SolmetorGraphic graphic, SolmetorCellCollection cells, SolmetorCellTagCollection cellTags, bool forceUnique = false)
		{
			// Returns the graphic cached in Ext unless forceUnique is set. A cached object is
			// shared by every caller that converts the same SolmetorGraphic, so changes made to it show
			// up everywhere. Pass forceUnique when an independent copy is needed; that path also
			// never writes to Ext, so the shared cache is left untouched.
			ITelvarenGraphic gfxExt = null;
			if (forceUnique == false)
			{
				gfxExt = (ITelvarenGraphic)graphic.Ext;
				if (gfxExt != null)
					return gfxExt;
			}

			SolmetorDisplayableGraphic result = null;
			SolmetorCellTag tag = (cellTags != null) ? cellTags[graphic.CellLocation] : null;
			SolmetorCellFormat fmt = (tag != null) ? SolmetorCellFormat.FromTag(tag) : null;

			ITelvarenFont font;
			TelvarenTextScaleMode plMode;

			Color labelForeColor;
			Color labelBackColor;
			labelForeColor = graphic.Color;
			labelBackColor = Color.Transparent;
			int drawOrderOffset = 0;

			if (fmt == null)
			{
				font = TelvarenFonts.SansSerif1;
				plMode = TelvarenTextScaleMode.Fit;
			}
			else
			{
				font = ((ITelvarenDrawingFormat)new TelvarenInSightCellFormat(fmt)).Font;
                switch(fmt.TextScaleMode)
				{
					case SolmetorCellFormat.TextScaleModeType.Default:
						plMode = TelvarenTextScaleMode.Fit;
						break;
					case SolmetorCellFormat.TextScaleModeType.Double:
						plMode = TelvarenTextScaleMode.Double;
						break;
					case SolmetorCellFormat.TextScaleModeType.Step2DotOv:
						plMode = TelvarenTextScaleMode.StepTwoThirds;
						break;
					default:
						plMode = TelvarenTextScaleMode.Fit;
						break;
				}
			}

			if (graphic is SolmetorGraphicRegion)
			{
				SolmetorGraphicRegion g = (SolmetorGraphicRegion)graphic;
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;

				// SDK locations convert to PointF and then to a vector. The region's width and
				// height go in as X and Y of the size; CreateSolmetorGraphic passes Size.Y first,
				// matching the SDK constructor's order.
				TelvarenGraphicFlexRegion r = new TelvarenGraphicFlexRegion(null, TelvarenPen.Get(g.Color, resultWidth, TelvarenDashStyle.Solid), new TelvarenFlexRegion((TelvarenVector2F)(PointF)g.Location, new TelvarenVector2F(g.Width, g.Height), g.Angle, g.Curve), DrawAxis.X);
				labelBackColor = g.LabelBackColor;
				labelForeColor = g.LabelForeColor;
				r.EditFlags = ToTelvarenGraphicChangeMode(g.EditFlags);
				// A region that can be moved also gets its handles' location and angle made
				// editable, so dragging the shape carries its handles with it. The generic
				// EditFlags assignment further down rebuilds these flags from the graphic's own
				// edit flags when it is an ISolmetorEditableDisplayGraphic.
				if((r.EditFlags & TelvarenGraphicChangeMode.MoveShape) != 0)
					r.EditFlags |= TelvarenGraphicChangeMode.MoveHandleLocation | TelvarenGraphicChangeMode.ChangeHandleAngle;
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicText)
			{
				SolmetorGraphicText g = (SolmetorGraphicText)graphic;
				ITelvarenBrush backColor = g.BackColor.IsEmpty?null:TelvarenBrush.Get(new TelvarenColor(g.BackColor.ToArgb()));
				TelvarenGraphicText gfx = new TelvarenGraphicText(TelvarenBrush.Get(new TelvarenColor(graphic.Color.ToArgb())), null, backColor, g.Label, font, new TelvarenRectangleF(g.Location.Column, g.Location.Row, 0, 0), true, new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None));
				labelBackColor = Color.Transparent;
				labelForeColor = Color.Transparent;
				gfxExt = gfx;
			}
			else if (graphic is SolmetorGraphicBlob)
			{
				SolmetorGraphicBlob g = (SolmetorGraphicBlob)graphic;
				TelvarenInSightGraphicBlob blob = new TelvarenInSightGraphicBlob(g);
				gfxExt = blob;
			}
			else if (graphic is SolmetorGraphicMaskedRegion)
			{
				SolmetorGraphicMaskedRegion g = (SolmetorGraphicMaskedRegion)graphic;
				gfxExt = new TelvarenInSightDisplayableMaskedRegion(g, DrawAxis.X);
			}
			else if (graphic is SolmetorGraphicPolylinePath)
			{
				SolmetorGraphicPolylinePath g = (SolmetorGraphicPolylinePath)graphic;
				gfxExt = new TelvarenInSightDisplayablePolylinePath(g);
			}
			else if (graphic is SolmetorGraphicCompositeBase)
			{
				SolmetorGraphicCompositeBase g = (SolmetorGraphicCompositeBase)graphic;
				gfxExt = new TelvarenInSightDisplayableComposite(g, DrawAxis.X);
			}
			else if (graphic is SolmetorGraphic4Side)
			{
				SolmetorGraphic4Side g = (SolmetorGraphic4Side)graphic;
				result = new SolmetorDisplayable4Side(g);
			}
			else if (graphic is SolmetorGraphicArc)
			{
				SolmetorGraphicArc g = (SolmetorGraphicArc)graphic;
				result = new SolmetorDisplayableArc(g, null);
			}
			else if (graphic is SolmetorGraphicBlobProperties)
			{
				SolmetorGraphicBlobProperties g = (SolmetorGraphicBlobProperties) graphic;
				result = new SolmetorDisplayableChain(g);
			}
			else if (graphic is SolmetorGraphicCircle)
			{
				SolmetorGraphicCircle g = (SolmetorGraphicCircle)graphic;
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;

				TelvarenGraphicEllipse r = new TelvarenGraphicEllipse(null ,TelvarenPen.Get(g.Color, resultWidth, TelvarenDashStyle.Solid), new TelvarenEllipse(g.Center.Column, g.Center.Row, g.Radius * 2, g.Radius * 2));
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicPatternMatch)
			{
				SolmetorGraphicPatternMatch g = (SolmetorGraphicPatternMatch)graphic;
				result = new SolmetorDisplayablePatMaxModel(g);
			}
			else if (graphic is SolmetorGraphicCross)
			{
				SolmetorGraphicCross g = (SolmetorGraphicCross)graphic;
				result = new SolmetorDisplayableCross(g, null);
			}
			else if (graphic is SolmetorGraphicEdgeProfile)
			{
				// Edge profile and histogram graphics have no display form here. They return null,
				// which ToTelvarenGraphics drops from its result.
				return null;
			}
			else if (graphic is SolmetorGraphicFixture)
			{
				SolmetorGraphicFixture g = (SolmetorGraphicFixture)graphic;
				result = new SolmetorDisplayableFixture(g);
			}
			else if (graphic is SolmetorGraphicHistogram)
			{
				return null;
			}
			else if (graphic is SolmetorGraphicLine)
			{
				SolmetorGraphicLine g = (SolmetorGraphicLine)graphic;
				result = new SolmetorDisplayableLine(g, null);
			}
			else if (graphic is SolmetorGraphicOffset)
			{
				SolmetorGraphicOffset g = (SolmetorGraphicOffset)graphic;
				result = new SolmetorDisplayableOffset(g);
			}
			else if (graphic is SolmetorGraphicPoint)
			{
				SolmetorGraphicPoint g = (SolmetorGraphicPoint)graphic;
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;

				TelvarenGraphicPoint r = new TelvarenGraphicPoint(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), Solmetor2Telvaren(g.Location));
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicPolyline)
			{
				SolmetorGraphicPolyline g = (SolmetorGraphicPolyline) graphic;
				result = new SolmetorDisplayablePolyline(g);
				result.Color = graphic.Color;
				result.SelectedColor = graphic.HighlightColor;
			}
			else if (graphic is SolmetorGraphicAnnulus)
			{
				int resultWidth = (fmt != null)?fmt.LineWidth:1;

				SolmetorGraphicAnnulus g = graphic as SolmetorGraphicAnnulus;
				TelvarenGraphicAnnulus r = new TelvarenGraphicAnnulus(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), new TelvarenAnnulus(Solmetor2Telvaren(g.Center), g.InnerRadius, g.OuterRadius));
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicPolygon)
			{
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;
				SolmetorGraphicPolygon g = (SolmetorGraphicPolygon)graphic;
				SolmetorImageLocation[] points = g.Points;
				TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];
				for(int i = 0; i < telvarenPoints.Length; i++)
					telvarenPoints[i] = Solmetor2Telvaren(points[i]);
				TelvarenGraphicPolygon r = new TelvarenGraphicPolygon(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), telvarenPoints);
				// Extra labelling applies only when the graphic's cell is a TrainOCRMaxFont
				// button. The label placement comes from the magnitude of the graphic Id minus 4.
				// The dark green, red and yellow line colours map to bright handle colours, each
				// with a contrasting text colour.
				if (cells != null && TelvarenInSightCellContent.IsTrainOCRMaxFontButton(cells[graphic.CellLocation]))
				{
					r.LabelPlacement = Math.Abs(graphic.Id) - 4;
					if(g.Color == Color.FromArgb(0, 128, 0))                        // green fail characters
					{
						labelBackColor = Color.FromArgb(0, 255, 0);                 // make the handle color green
						labelForeColor = Color.Black;
					}
					else if(g.Color == Color.FromArgb(128, 0, 0))                   // red fail characters
					{
						labelBackColor = Color.FromArgb(255, 0, 0);	                // red
						labelForeColor = Color.White;
					}
					else if(g.Color == Color.FromArgb(128, 128, 0))                 // yellow fail characters
					{
						labelBackColor = Color.Yellow;                    // yellow
						labelForeColor = Color.Black;
					}
				}
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicImage)
			{
				SolmetorGraphicImage g = graphic as SolmetorGraphicImage;
				// An image graphic with no image leaves gfxExt null. Nothing is then cached, and
				// null is returned.
				if (g != null && g.Image != null)
				{
					var img = g.Image;
					ITelvarenImageBuffer buffer = (ITelvarenImageBuffer)img.Buffer;
					object nativeStorage = buffer.GetNativeStorage();
					if (nativeStorage is ITelvarenImageBuffer)
					{
						buffer = (ITelvarenImageBuffer)nativeStorage;
					}
					else
					{
						// release the native storage in the case we cannot use it directly
						buffer.ReleaseNativeStorage(nativeStorage);
					}
					Rectangle cropRegion = img.CroppedRegion;
					// This uses the same half-pixel shift as ToTelvarenImage. Unlike there, the
					// orientation comes from the image itself, and the bounds come from the buffer
					// size instead of the image's width and height.
					Cognex.Telvaren.Imaging.Implementation.TelvarenImage telvarenImage = new Cognex.Telvaren.Imaging.Implementation.TelvarenImage(new TelvarenRectangleF(cropRegion.X - 0.5f, cropRegion.Y - 0.5f, cropRegion.Width, cropRegion.Height), img.Orientation, buffer, new TelvarenRectangle(buffer.Size));
					TelvarenFlexRegion flexRegion = TelvarenFlexRegion.Empty;
					SolmetorGraphicRegion region = img.ClippingRegion;
					if(region!=null)
					{
						flexRegion = new TelvarenFlexRegion((TelvarenVector2F)(PointF)region.Location, new TelvarenVector2F(region.Width,region.Height), region.Angle, region.Curve);
					}
					gfxExt = new TelvarenGraphicImage(telvarenImage, flexRegion);
					drawOrderOffset = -1;
				}
			}
			else if (graphic is SolmetorGraphicFilledBox)
			{
				SolmetorGraphicFilledBox g = (SolmetorGraphicFilledBox)graphic;
				TelvarenGraphicFlexRegion r = new TelvarenGraphicFlexRegion(TelvarenBrush.Get(g.Color), TelvarenPen.Get(g.Color, 0, TelvarenDashStyle.Solid), new TelvarenFlexRegion((TelvarenVector2F)(PointF)g.Location, new TelvarenVector2F(g.Width, g.Height), g.Angle, g.Curve), DrawAxis.X);
				labelForeColor = g.LabelForeColor;
				labelBackColor = g.LabelBackColor;
				gfxExt = r;
			}
			else if (graphic is SolmetorGraphicDefectPoints)
			{
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;
				SolmetorGraphicDefectPoints g = (SolmetorGraphicDefectPoints)graphic;
				SolmetorImageLocation[] points = g.GetPoints();
				TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];
				for (int i = 0; i < telvarenPoints.Length; i++)
					telvarenPoints[i] = Solmetor2Telvaren(points[i]);
				// Defect points and edge points use the same polygon settings, while extreme
				// points use different flags and a 0.8 size. Defect points also get one extra step
				// of draw order, so they stack above other graphics of the same cell.
				gfxExt = new TelvarenGraphicPolygon(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), telvarenPoints, false, true, 0.4f);
			}
			else if (graphic is SolmetorGraphicEdgePoints)
			{
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;
				SolmetorGraphicEdgePoints g = (SolmetorGraphicEdgePoints)graphic;
				SolmetorImageLocation[] points = g.GetPoints();
				TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];
				for (int i = 0; i < telvarenPoints.Length; i++)
					telvarenPoints[i] = Solmetor2Telvaren(points[i]);
				gfxExt = new TelvarenGraphicPolygon(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), telvarenPoints, false, true, 0.4f);
			}
			else if (graphic is SolmetorGraphicExtremePoints)
			{
				int resultWidth = (fmt != null) ? fmt.LineWidth : 1;
				SolmetorGraphicExtremePoints g = (SolmetorGraphicExtremePoints)graphic;
				SolmetorImageLocation[] points = g.GetPoints();
				TelvarenVector2F[] telvarenPoints = new TelvarenVector2F[points.Length];
				for (int i = 0; i < telvarenPoints.Length; i++)
					telvarenPoints[i] = Solmetor2Telvaren(points[i]);
				gfxExt = new TelvarenGraphicPolygon(null, TelvarenPen.Get(new TelvarenColor(graphic.Color.ToArgb()), resultWidth, TelvarenDashStyle.Solid), telvarenPoints, false, false, 0.8f);
			}
			else
			{
				// Unknown types are traced and then skipped, not thrown, so a single unsupported
				// graphic does not stop a whole array from converting.
				TelvarenTrace.TraceError("Unknown graphic type " + graphic.GetType().Name + " in GetDisplayableGraphic");
				return null;
			}

			// hack: see above
			if (result != null)
				gfxExt = new TelvarenInSightDisplayableGraphicWrapper(result, graphic, cellTags);

			if (gfxExt != null)
			{
				TelvarenGraphicBase gfxBase = gfxExt as TelvarenGraphicBase;
				if (gfxBase != null)
				{
					// A label is drawn only when at least one of its colours is not transparent.
					// Text graphics set both colours to transparent, so they never get a second
					// label on top of their own text.
					gfxBase.LabelText = ((labelForeColor == Color.Transparent) && (labelBackColor == Color.Transparent)) ? null : graphic.Label;
					gfxBase.LabelForeColor = labelForeColor;
					gfxBase.LabelBackColor = labelBackColor;
					gfxBase.LabelFont = font;
					gfxBase.LabelScaleMode = plMode;
					// Draw order packs the cell location into one int: row << 16, (column & 0xFF)
					// << 8, then the small per-type offset. Example: row 3, column 2 gives 3*65536
					// + 2*256 = 197120, and a defect-points graphic in that cell gets 197121.
					// Columns above 255 wrap through the mask, so two cells can tie. The image
					// offset of -1 makes an image draw just under the other graphics of its cell,
					// and Math.Max keeps the result at zero or above.
					gfxBase.ZOrder = Math.Max(0, GetDrawOrder(graphic) + drawOrderOffset);
					
					if (graphic is ISolmetorEditableDisplayGraphic)
					{
						gfxBase.EditFlags = ToTelvarenGraphicChangeMode(((ISolmetorEditableDisplayGraphic)graphic).EditFlags);
					}
				}
				if (forceUnique == false)
					graphic.Ext = gfxExt;
			}
			return gfxExt;
		}

		private static int GetDrawOrder(this SolmetorGraphic graphic)
		{
			SolmetorCellLocation loc = graphic.CellLocation;
			int drawOrder = 0;
			if (graphic is SolmetorGraphicDefectPoints)
			{
				++drawOrder;
			}
			// Row occupies bits 16 and up, column bits 8 to 15, and drawOrder the low byte.
			// drawOrder must stay below 256 or it spills into the column bits.
			return ((loc.Row) << 16) + ((graphic.CellLocation.Column & 0xFF) << 8) + (drawOrder);
		}

		/// <summary>
		/// Convert from a SOLMETOR graphic edit flag to a TELVAREN graphic change mode value
		/// </summary>
		/// <param name="flags">graphic edit flags</param>
		/// <returns>converted graphic edit flags</returns>
		public static TelvarenGraphicChangeMode ToTelvarenGraphicChangeMode(SolmetorEditFlags flags)
		{
			// Exact combinations are matched first, and some of them add Display flags that the
			// bit-by-bit mapping below would produce differently. For example, Select|Move|Size
			// returns no DisplaySelect or DisplayMove. Any other combination falls through to the
			// bit-by-bit mapping.
			switch (flags)
			{
			case SolmetorEditFlags.Select | SolmetorEditFlags.Move | SolmetorEditFlags.Size:
				return TelvarenGraphicChangeMode.Select | TelvarenGraphicChangeMode.MoveShape | TelvarenGraphicChangeMode.SizeShape;
			case SolmetorEditFlags.Select | SolmetorEditFlags.Move:
				return TelvarenGraphicChangeMode.Select | TelvarenGraphicChangeMode.DisplaySelect | TelvarenGraphicChangeMode.MoveShape | TelvarenGraphicChangeMode.DisplayMove;
			case SolmetorEditFlags.Select:
				return TelvarenGraphicChangeMode.Select | TelvarenGraphicChangeMode.DisplaySelect;
			case SolmetorEditFlags.MoveNone:
				return TelvarenGraphicChangeMode.MoveNone;
			case SolmetorEditFlags.Select | SolmetorEditFlags.Move | SolmetorEditFlags.Size | SolmetorEditFlags.Rotate:
				return TelvarenGraphicChangeMode.Select | TelvarenGraphicChangeMode.MoveShape | TelvarenGraphicChangeMode.SizeShape | TelvarenGraphicChangeMode.RotateShape;
			}
			TelvarenGraphicChangeMode r = TelvarenGraphicChangeMode.MoveNone;
			if ((flags & SolmetorEditFlags.Curve) != 0)
				r |= TelvarenGraphicChangeMode.ChangeCurve;
			if ((flags & SolmetorEditFlags.Rotate) != 0)
				r |= TelvarenGraphicChangeMode.RotateShape;
			if ((flags & SolmetorEditFlags.Rotate) != 0)
				r |= TelvarenGraphicChangeMode.ChangeHandleAngle;
			if ((flags & SolmetorEditFlags.Stretch) != 0)
				r |= TelvarenGraphicChangeMode.SizeHandles;
			if ((flags & SolmetorEditFlags.Scale) != 0)
				r |= TelvarenGraphicChangeMode.MoveHandleLocation;
			if ((flags & SolmetorEditFlags.Curve) != 0)
				r |= TelvarenGraphicChangeMode.CurveHandles;
			if ((flags & SolmetorEditFlags.Scale) != 0)
				r |= TelvarenGraphicChangeMode.ScaleChange;
			if ((flags & SolmetorEditFlags.AddPoint) != 0)
				r |= TelvarenGraphicChangeMode.AddPoint;
			if ((flags & SolmetorEditFlags.Select) != 0)
				r |= TelvarenGraphicChangeMode.Select | TelvarenGraphicChangeMode.DisplaySelect;
			if ((flags & SolmetorEditFlags.Size) != 0)
				r |= TelvarenGraphicChangeMode.SizeShape;
			if ((flags & SolmetorEditFlags.Move) != 0)
				r |= TelvarenGraphicChangeMode.MoveShape | TelvarenGraphicChangeMode.DisplayMove;
			return r;
		}

		/// <summary>
		/// Create a SOLMETOR graphic from a TELVAREN graphic
		/// </summary>
		/// <param name="graphic">graphic to be converted</param>
		/// <param name="cellLoc">cell location to use for the created graphic</param>
		/// <returns>resulting SOLMETOR graphic</returns>
		public static SolmetorGraphic CreateSolmetorGraphic(ITelvarenGraphic graphic, SolmetorCellLocation cellLoc)
		{
			if (graphic is TelvarenInSightDisplayableMaskedRegion)
			{
				return ((TelvarenInSightDisplayableMaskedRegion)graphic).GetRegion();
			}
			else if (graphic is TelvarenGraphicFlexRegion)
			{
				TelvarenGraphicFlexRegion g = (TelvarenGraphicFlexRegion)graphic;
				// The size goes in as Y then X, matching the width and height order used when the
				// region was converted. Every created graphic gets an empty label.
				return new SolmetorGraphicRegion(cellLoc, (SolmetorImageLocation)(PointF)g.Shape.Location, g.Shape.Size.Y, g.Shape.Size.X, g.Shape.Angle, g.Shape.Curve, string.Empty);
			}
			else if (graphic is TelvarenGraphicEllipse)
			{
				TelvarenGraphicEllipse g = (TelvarenGraphicEllipse)graphic;
				// The ellipse is assumed to be round, so only the X size is used and halved to
				// give the radius. This matches the Radius * 2 used when converting circles in the
				// other direction.
				float radius = g.Shape.Size.X / 2;
				return new SolmetorGraphicCircle(cellLoc, (SolmetorImageLocation)(PointF)g.Shape.Center, radius, string.Empty);
			}
			else if (graphic is TelvarenGraphicAnnulus)
			{
				TelvarenGraphicAnnulus g = (TelvarenGraphicAnnulus)graphic;
				return new SolmetorGraphicAnnulus(cellLoc, (SolmetorImageLocation)(PointF)g.Shape.Center, g.Shape.InnerRadius, g.Shape.OuterRadius, string.Empty);
			}
			else if (graphic is TelvarenInSightDisplayablePolylinePath)
			{
				return ((TelvarenInSightDisplayablePolylinePath)graphic).GetRegion();
			}
			else if (graphic is TelvarenGraphicPolygon)
			{
				TelvarenVector2F[] gfxPoints = ((TelvarenGraphicPolygon)graphic).Shape;
				SolmetorImageLocation[] points = new SolmetorImageLocation[gfxPoints.Length];
				for(int i = 0; i < points.Length; i++)
					points[i] = Telvaren2Solmetor(gfxPoints[i]);
				return new SolmetorGraphicPolygon(cellLoc, points, string.Empty);
			}
			else if (graphic is TelvarenGraphicPoint)
			{
				TelvarenGraphicPoint g = (TelvarenGraphicPoint)graphic;
				return new SolmetorGraphicPoint(cellLoc, Telvaren2Solmetor(g.Location), string.Empty);
			}
			else if (graphic is TelvarenGraphicLine)
			{
				TelvarenGraphicLine g = (TelvarenGraphicLine)graphic;
				return new SolmetorGraphicLine(cellLoc, Telvaren2Solmetor(g.Shape.Start), Telvaren2Solmetor(g.Shape.End), string.Empty);
			}
			else if (graphic is TelvarenInSightDisplayableComposite)
			{
				return ((TelvarenInSightDisplayableComposite)graphic).GetComposite();
			}
			// Returns null for any graphic type that has no SDK equivalent here. Callers must
			// handle this.
			return null;
		}

		private static TelvarenVector2F Solmetor2Telvaren(SolmetorImageLocation loc)
		{
			return new TelvarenVector2F(loc.Column, loc.Row);
		}

		private static SolmetorImageLocation Telvaren2Solmetor(TelvarenVector2F loc)
		{
			// SolmetorImageLocation takes row then column, so Y comes first. This is the reverse of
			// Solmetor2Telvaren.
			return new SolmetorImageLocation(loc.Y, loc.X);
		}
	}
}
