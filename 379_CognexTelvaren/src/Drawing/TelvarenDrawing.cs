/*
 * Static drawing helpers for a GDI-backed surface layer: they create surfaces, hand out cached
 * status, state and hatch images, tile and gradient-fill areas, shade bevelled 3D borders and
 * LEDs, blur a glow behind text, and place text and images inside rectangles. Status images are
 * cut lazily from resource sprite sheets into per-size tables, and those tables are emptied
 * whenever a different style is requested. The 3D routines share one lighting model
 * (TelvarenSurface3D) built on fixed-point numbers with eight fractional bits. Get3DEdge renders
 * each corner-and-edge bitmap once and caches it; Draw3DRoundedBorder then blits the corners and
 * tiles the edge strips from it with TileImage. DrawFormattedText chains measurement,
 * ManualWordBreak, GetTextRectangle, DrawGlow and ShadowColor to draw decorated text.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing.Implementation.Gdi;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Drawing
{
	using Strings = Cognex.Telvaren.Core.Strings;
	/// <summary>
	/// Capabilities provided by TelvarenDrawing.
	/// </summary>
	public static class TelvarenDrawing
	{
		#region Static image resources

		/// <summary>
		/// 40-pixel status icons indexed [status, brightness]: row 0 Good, 1 Warning, 2 Bad (the
		/// order GetStatusImage maps to), columns 0..6 brightness. ExplodeStatusBitmap fills the
		/// table lazily and ClearStatusImages empties it when the style changes.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[,] __statusImages_40x40 =
			new TelvarenReferenceHandle<ITelvarenImage>[3, 7];

		/// <summary>
		/// 32-pixel counterpart of the 40-pixel table, chosen for requested sizes 28 to 35.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[,] __statusImages_32x32 =
			new TelvarenReferenceHandle<ITelvarenImage>[3, 7];

		/// <summary>
		/// 24-pixel table, used for requested sizes 24 to 27.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[,] __statusImages_24x24 =
			new TelvarenReferenceHandle<ITelvarenImage>[3, 7];

		/// <summary>
		/// 20-pixel table, used for any requested size below 24, including zero or negative sizes.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[,] __statusImages_20x20 =
			new TelvarenReferenceHandle<ITelvarenImage>[3, 7];

		/// <summary>
		/// System-state icons loaded once in the static constructor: index 0 Offline, 1 Online, 2
		/// Pause, 3 Freeze, 4 Freeze while saving. GetStateImage reads this table for every size
		/// below 36.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[] __stateImages_20x20 =
			new TelvarenReferenceHandle<ITelvarenImage>[5];

		/// <summary>
		/// 40-pixel state icons in the same index order, used for requested sizes of 36 and above.
		/// </summary>
		private static readonly TelvarenReferenceHandle<ITelvarenImage>[] __stateImages_40x40 =
			new TelvarenReferenceHandle<ITelvarenImage>[5];

		/// <summary>
		/// Style whose sprite sheets currently fill the status tables. The first GetStatusImage
		/// call whose style differs from this starting value clears the (still empty) tables and
		/// records its own style.
		/// </summary>
		private static TelvarenStatusLevelStyle __currentStyleLoaded =
			(TelvarenStatusLevelStyle)0xFFFF;

		/// <summary>
		/// Rendered 3D edge specs. Get3DEdge searches this list linearly and appends to it while
		/// holding a lock on the list; nothing in this class removes entries.
		/// </summary>
		private static readonly List<TelvarenEdgeSpec> __edgeCache =
			new List<TelvarenEdgeSpec>();

		/// <summary>
		/// Single shared 1x1 surface used for text measurement, created by the first
		/// GetMeasureSurface call.
		/// </summary>
		private static ITelvarenSurface      __measureSurface = null;
		public  static TelvarenStatusLevelStyle StatusLevelStyle =
		            TelvarenStatusLevelStyle.Industrial;

		#endregion

		#region Private

		#region Internal static fields and methods

		/// <summary>
		/// Dictionary key for GetHatchImage. As a struct it uses field-by-field value equality, so
		/// the same style and colours find the same cached image.
		/// </summary>
		private struct HatchDef
		{
			public HatchDef(TelvarenHatchStyle hatchStyle, TelvarenColor foreColor,
				TelvarenColor backColor)
			{
				HatchStyle = hatchStyle;
				ForeColor  = foreColor;
				BackColor  = backColor;
			}

			public TelvarenHatchStyle HatchStyle;
			public TelvarenColor ForeColor;
			public TelvarenColor BackColor;
		}

		/// <summary>
		/// Hatch images by definition. GetHatchImage holds a lock on this dictionary for both the
		/// lookup and the insert, and takes an extra reference on each image before storing it.
		/// </summary>
		private static readonly Dictionary<HatchDef, ITelvarenImage> __hatchImages =
			new Dictionary<HatchDef, ITelvarenImage>();

		/// <summary>
		/// Loads the ten state bitmaps from resources when the class is first used; the slot order
		/// here must match the indices that GetStateImage computes.
		/// </summary>
		static TelvarenDrawing()
		{
			__stateImages_20x20[0].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Offline20));
			__stateImages_20x20[1].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Online20));
			__stateImages_20x20[2].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Pause20));
			__stateImages_20x20[3].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Freeze));
			__stateImages_20x20[4].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.FreezeSaving));

			__stateImages_40x40[0].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Offline40));
			__stateImages_40x40[1].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Online40));
			__stateImages_40x40[2].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Paused));
			__stateImages_40x40[3].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.Frozen));
			__stateImages_40x40[4].Set(TelvarenImage.CacheBitmap(
			              Properties.Resources.FrozenSaving));
		}
		#endregion

		#region CreateSurface Implementation

		// Simple static method to isolate the class constructor used to
		// construct Gdi surfaces.
		public static ITelvarenSurface CreateSurface(IntPtr hdc)
		{
			return new TelvarenGdiSurface(hdc);
		}

		public static ITelvarenSurface CreateScreenSurface()
		{
			return TelvarenGdiSurface.CreateScreenSurface();
		}

		/// <summary>
		/// Returns one shared measuring surface over a 1x1 buffer, created on first use. Every call
		/// overwrites ContentScale, so a caller that keeps the surface sees whatever scale the most
		/// recent call set.
		/// </summary>
		public static ITelvarenSurface GetMeasureSurface(float contentScale)
		{
			if (__measureSurface == null)
			{
				__measureSurface = CreateSurface(TelvarenImage.CreateBuffer(new TelvarenVector2(1,1)));
			}
			__measureSurface.ContentScale = contentScale;
			return __measureSurface;
		}

		public static ITelvarenSurface CreateSurface(System.Drawing.Graphics graphics)
		{
			return new TelvarenGdiSurface(graphics);
		}

		/// <summary>
		/// Only DIB-backed buffers can be wrapped, and the surface covers the whole buffer starting
		/// at the origin. Any other buffer type raises ArgumentException.
		/// </summary>
		public static ITelvarenSurface CreateSurface(ITelvarenImageBuffer buffer)
		{
			if (buffer is TelvarenImageBufferDib)
				return new TelvarenGdiSurface((TelvarenImageBufferDib)buffer,
					new TelvarenRectangleF(TelvarenVector2F.Empty, (TelvarenVector2F)buffer.Size));

			throw new ArgumentException(
				"Unsupported image buffer type for GetSurface");
		}

		/// <summary>
		/// Like the buffer overload, but limited to image.BufferBounds. An image that views part of
		/// a larger shared buffer, such as a sprite cut by ExplodeStatusBitmap, therefore draws
		/// only into its own region.
		/// </summary>
		public static ITelvarenSurface CreateSurface(ITelvarenImage image)
		{
			if (image.Buffer is TelvarenImageBufferDib)
				return new TelvarenGdiSurface((TelvarenImageBufferDib)image.Buffer,
					(TelvarenRectangleF)image.BufferBounds);

			throw new ArgumentException(
				"Unsupported image buffer type for GetSurface");
		}

		#endregion

		#region CreateGraphics Implementation

		/// <summary>
		/// Accepts only GDI surfaces and builds the Graphics object on the device context the
		/// surface returns; any other surface type raises InvalidOperationException.
		/// </summary>
		public static System.Drawing.Graphics CreateGraphics(ITelvarenSurface surface)
		{
			TelvarenGdiSurface gdiSurface = surface as TelvarenGdiSurface;
			if (!(surface is TelvarenGdiSurface))
				throw new InvalidOperationException(
					"Unable to create a Graphics object from the given surface.");

			return System.Drawing.Graphics.FromHdc(gdiSurface.GetDC());
		}
		#endregion

		#region StatusLevel Implementation

		/// <summary>
		/// The Nion style uses the ResultsOK and ResultsNoGood strings for Good and Bad, and every
		/// other style uses ResultsPass and ResultsFail. Warning has a single wording, and any
		/// other status level yields an empty string.
		/// </summary>
		public static string GetStatusText(TelvarenStatusLevelStyle style,
			TelvarenStatusLevel status)
		{
			switch (status)
			{
			case TelvarenStatusLevel.Good:
				return style == TelvarenStatusLevelStyle.Nion ?
				       Cognex.Telvaren.Core.Strings.ResultsOK : Cognex.Telvaren.Core.Strings.ResultsPass;
			case TelvarenStatusLevel.Bad:
				return style == TelvarenStatusLevelStyle.Nion ?
				       Cognex.Telvaren.Core.Strings.ResultsNoGood : Cognex.Telvaren.Core.Strings.ResultsFail;
			case TelvarenStatusLevel.Warning:
				return Cognex.Telvaren.Core.Strings.ResultsWarning;
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns an image for the specified <see cref="TelvarenStatusLevel"/>,
		/// applying full brightness (6) and the specified icon size.
		/// </summary>
		/// <param name="style">Status level style</param>
		/// <param name="status">Status level (TelvarenStatusLevel.Good,
		///                                    TelvarenStatusLevel.Warning,
		///                                    TelvarenStatusLevel.Bad)</param>
		/// <param name="desiredSize">Bitmap size in pixels (20x20, 24x24, 32x32 or 40x40).</param>
		/// <returns> The bitmap for the specified status level with
		///                 specified size, or NULL if not found. </returns>
		public static ITelvarenImage GetStatusImage(TelvarenStatusLevelStyle style,
		                                       TelvarenStatusLevel status, int desiredSize)
		{
			// Brightness 6 is the top of the 0..6 range, which ExplodeStatusBitmap fills from the
			// leftmost column of the sprite sheet.
			return GetStatusImage(style, status, 6, desiredSize);
		}

		/// <summary>
		/// Returns an image for the specified <see cref="TelvarenStatusLevel"/>,
		/// applying the specified brightness level.
		/// </summary>
		/// <param name="style">Status level style.</param>
		/// <param name="status">Status level</param>
		/// <param name="brightness">Brightness level between 0 and 6.</param>
		/// <param name="desiredSize">Bitmap size in pixels (20x20, 24x24, 32x32 or 40x40).</param>
		/// <returns> The bitmap for the specified status level, brightness
		/// level and size, or NULL if not found or if the brightness level is not
		/// in the range 0 to 6.</returns>
		public static ITelvarenImage
			GetStatusImage(TelvarenStatusLevelStyle style, TelvarenStatusLevel status,
			               int brightness, int desiredSize)
		{
			// Returns null for any style other than the three handled here, for any status other
			// than Good, Warning or Bad, and for any brightness outside 0..6.
			switch (style)
			{
			case TelvarenStatusLevelStyle.Industrial:
			case TelvarenStatusLevelStyle.Nion:
			case TelvarenStatusLevelStyle.Custom:
				switch (status)
				{
				case TelvarenStatusLevel.Good:
				case TelvarenStatusLevel.Bad:
				case TelvarenStatusLevel.Warning:
					if (brightness < 0 || brightness > 6)
						return null;

					// Only one style's images are held at a time. Switching style empties all four
					// size tables, and each table refills from the new style's sheets on its next
					// request.
					if (__currentStyleLoaded != style)
					{
						ClearStatusImages(__statusImages_40x40);
						ClearStatusImages(__statusImages_32x32);
						ClearStatusImages(__statusImages_24x24);
						ClearStatusImages(__statusImages_20x20);
						__currentStyleLoaded = style;
					}
					// Picks the resource name prefix; the size bucket chosen below is appended to
					// it. For example, Custom style at size 32 loads the resource named
					// StatusChk32.
					string icon;
					if (style == TelvarenStatusLevelStyle.Nion)
						icon = "StatusOk";
					else if (style == TelvarenStatusLevelStyle.Custom)
						icon = "StatusChk";
					else
						icon = "StatusGeo";

					TelvarenReferenceHandle<ITelvarenImage>[,] hiresStatusImages;
					// Rounds the request to a stocked size by thresholds: 36 and up uses 40,
					// 28..35 uses 32, 24..27 uses 24, and anything smaller uses 20. For example, a
					// request of 30 loads the 32-pixel sheet and table.
					if (desiredSize >= 36)
					{
						hiresStatusImages = __statusImages_40x40;
						desiredSize = 40;
					}
					else if (desiredSize >= 28)
					{
						hiresStatusImages = __statusImages_32x32;
						desiredSize = 32;
					}
					else if (desiredSize >= 24)
					{
						hiresStatusImages = __statusImages_24x24;
						desiredSize = 24;
					}
					else
					{
						hiresStatusImages = __statusImages_20x20;
						desiredSize = 20;
					}

					// Slot [0,0] serves as the loaded flag for the whole table, because
					// ExplodeStatusBitmap fills all 21 slots in one pass.
					if (hiresStatusImages[0, 0].Get() == null)
					{
						// Loads the sprite sheet for this style and size: three rows of status and
						// seven columns of brightness, each cell desiredSize pixels square.
						TelvarenImage currentStatusBitmap40 = new TelvarenImage(
						    (System.Drawing.Bitmap)Properties.Resources.ResourceManager.GetObject(
						        icon + desiredSize, Properties.Resources.Culture));

						ExplodeStatusBitmap(currentStatusBitmap40, desiredSize,
											hiresStatusImages);

						currentStatusBitmap40.Dispose();
					}

					// Rows in the sheet are ordered Good, Warning, Bad. The enclosing switch
					// already excluded every other level, so the -1 starting value is always
					// replaced.
					int statusIndex = -1;
					if (status == TelvarenStatusLevel.Good)
						statusIndex = 0;
					else if (status == TelvarenStatusLevel.Warning)
						statusIndex = 1;
					else if (status == TelvarenStatusLevel.Bad)
						statusIndex = 2;

					return hiresStatusImages[statusIndex, brightness].Get();
				default:
					return null;
				}
			default:
				return null;
			}
		}

		/// <summary>
		/// Sets every slot to null, releasing the held images, and walks the array's own dimensions
		/// rather than fixed counts.
		/// </summary>
		private static void ClearStatusImages(
			TelvarenReferenceHandle<ITelvarenImage>[,] statusImages)
		{
			for (int status = 0; status < statusImages.GetLength(0); status++)
				for (int brightness = 0; brightness < statusImages.GetLength(1); brightness++)
					statusImages[status, brightness].Set(null);
		}

		/// <summary>
		/// Cuts the sheet into 21 images, each viewing one iconSize-square cell of the same buffer.
		/// The cell in column b is stored at brightness 6-b, so the leftmost column is the
		/// brightest. For iconSize 24, status row 1 and column 2, the cell is (48, 24, 24, 24) and
		/// is stored at [1, 4].
		/// </summary>
		private static void ExplodeStatusBitmap(ITelvarenImage currentStatusBitmap40,
			int iconSize, TelvarenReferenceHandle<ITelvarenImage>[,] statusImages)
		{
			TelvarenRectangle iconRect = new TelvarenRectangle(0, 0, iconSize, iconSize);
			for (int status = 0; status < 3; ++status)
			{
				for (int brightness = 0; brightness < 7; brightness++)
				{
					TelvarenRectangle bitmapRect = new TelvarenRectangle(
								brightness * iconSize, status * iconSize, iconSize, iconSize);
					statusImages[status, 6-brightness].Set(new TelvarenImage(iconRect,
							TelvarenCoordinateOrientation.Normal,
							currentStatusBitmap40.Buffer,
							bitmapRect));
				}
			}
		}
		#endregion

		#region SystemState Implementation

		/// <summary>
		/// Gets the text representing the specified state.
		/// </summary>
		/// <param name="state">The state to get a text description of.</param>
		/// <returns>A text description of the state.</returns>
		public static string GetStateText(TelvarenSystemState state)
		{
			// Flags are tested in priority order, so a state with both Saving and Frozen set reads
			// as Saving. Offline, ForceOffline and Online match only as exact values, and their
			// wording switches to program/run mode terms when the application configuration asks
			// for it. Any other state yields an empty string.
			if ((state & TelvarenSystemState.Saving) != 0)
				return Cognex.Telvaren.Core.Strings.Saving;

			if ((state & TelvarenSystemState.Pause) != 0)
				return Cognex.Telvaren.Core.Strings.Pause;

			if ((state & TelvarenSystemState.Frozen) != 0)
				return Cognex.Telvaren.Core.Strings.Frozen;

			if (state == TelvarenSystemState.ForceOffline)
				return Cognex.Telvaren.TelvarenApplication.Configuration.UseRunModeTerminology ?
				       Cognex.Telvaren.Core.Strings.ForceProgramMode : Cognex.Telvaren.Core.Strings.ForceOffline;

			if (state == TelvarenSystemState.Offline)
				return Cognex.Telvaren.TelvarenApplication.Configuration.UseRunModeTerminology ?
				       Cognex.Telvaren.Core.Strings.ProgramMode : Cognex.Telvaren.Core.Strings.Offline;

			if (state == TelvarenSystemState.Online)
				return Cognex.Telvaren.TelvarenApplication.Configuration.UseRunModeTerminology ?
				       Cognex.Telvaren.Core.Strings.RunMode : Cognex.Telvaren.Core.Strings.Online;

			return string.Empty;
		}

		/// <summary>
		/// Returns the state image for the current system state.
		/// </summary>
		public static ITelvarenImage GetStateImage(TelvarenSystemState state,
			int desiredSize)
		{
			int stateIndex;

			// Uses the same priority as GetStateText (Saving, Pause, Frozen), but here Offline is
			// a flag test while Online must match exactly. Any other state returns null, and the
			// index chosen matches the slot order loaded by the static constructor.
			if ((state & TelvarenSystemState.Saving) != 0)
				stateIndex = 4;
			else if ((state & TelvarenSystemState.Pause) != 0)
				stateIndex = 2;
			else if ((state & TelvarenSystemState.Frozen) != 0)
				stateIndex = 3;
			else if ((state & TelvarenSystemState.Offline) != 0)
				stateIndex = 0;
			else if (state == TelvarenSystemState.Online)
				stateIndex = 1;
			else
				return null;

			// Only two sizes exist: requests of 36 and up get the 40-pixel icon, and everything
			// else gets the 20-pixel one.
			if (desiredSize >= 36)
				return __stateImages_40x40[stateIndex].Get();

			return __stateImages_20x20[stateIndex].Get();
		}

		#endregion

		#region TileImage Implementation

		// Draw multiple copies of an image. The source rect is an area within the
		// image to draw, the destination rect is an area to tile the image into. The
		// source image may be of any dimensions. If it is smaller than the
		// destinationRect, it will be drawn several times to fully coat it. If it is
		// bigger than the destination rect, then the portion of the image to be drawn
		// is controlled by sourceRect, rather than being entirely drawn.
		public static void
		TileImage(ITelvarenSurface surface, ITelvarenImage image, TelvarenRectangleF destRect,
		          TelvarenRectangleF sourceRect, TelvarenVector2F origin)
		{
			// Clipping to destRect lets the loop below draw whole tiles that overhang the edges.
			// The caller's clip is restored in finally, even if a draw throws.
			TelvarenRectangleF save = surface.ClipBounds;
			surface.ClipBounds = TelvarenRectangleF.Intersect(save, destRect);
			try
			{
				TelvarenRectangle dest    = destRect.Round();
				// Tiles step by the floored source size, so a fractional source size drops its
				// partial pixel.
				TelvarenVector2   sSize   = sourceRect.Size.Floor();
				TelvarenRectangle partDef = new TelvarenRectangle(dest.X, dest.Y,
				                                        sSize.X, sSize.Y);
				// Shifts the first tile so the tile grid passes through origin, then steps back
				// one tile if that would leave a gap before dest. Example: with dest.X 10,
				// origin.X 15 and a tile width of 8, (15-10)%8 is 5, so X becomes 15; that is past
				// 10, so X drops to 7 and tiles run at 7, 15, 23. With origin.X 3 the remainder is
				// -7 and X becomes 3 directly.
				partDef.X += (int)(origin.X-partDef.X)%sSize.X;
				if (partDef.X > dest.X) partDef.X -= sSize.X;
				partDef.Y += (int)(origin.Y-partDef.Y)%sSize.Y;
				if (partDef.Y   > dest.Y) partDef.Y -= sSize.Y;
				// Each row walks tiles left to right until it passes dest. Every tile is cut to
				// its overlap with dest, and the matching part of sourceRect is drawn, offset by
				// however much of the tile was cut off at the top or left.
				while (partDef.Y < dest.LastY)
				{
					for (TelvarenRectangle part=partDef; part.X<dest.LastX;
						 part.X+=sSize.X)
					{
						TelvarenRectangle r = TelvarenRectangle.Intersect(part, dest);
						if (r.SizeX > 0 && r.SizeY > 0)
						{
							TelvarenRectangleF d = new TelvarenRectangleF(r.X, r.Y,
							                                    r.SizeX, r.SizeY);
							TelvarenRectangleF s = new TelvarenRectangleF(
							    sourceRect.X+(r.X-part.X),
							    sourceRect.Y+(r.Y-part.Y), r.SizeX, r.SizeY);
							surface.DrawImage(image, d, s);
						}
					}
					partDef.Y += sSize.Y;
				}
			}
			finally
			{
				surface.ClipBounds = save;
			}
		}
		#endregion

		#region GetHatchImage Implementation

		public static ITelvarenImage GetHatchImage(TelvarenHatchStyle hatchStyle, TelvarenColor foreColor,
			TelvarenColor backColor)
		{
			// The whole lookup, build and insert run under the lock, so two callers asking for the
			// same definition cannot both build an image and both call Dictionary.Add, which would
			// throw.
			lock (__hatchImages)
			{
				ITelvarenImage image;
				HatchDef hd = new HatchDef(hatchStyle, foreColor, backColor);
				if (__hatchImages.TryGetValue(hd, out image))
					return image;

				// The hatch is drawn on a tile 16 pixels square, filled with the back colour
				// first.
				int imageSize = 16;
				image = new TelvarenImage(new TelvarenVector2(imageSize, imageSize),
					TelvarenPixelFormat.Device);
				try
				{
				using (ITelvarenSurface graphics = CreateSurface(image))
				{
					using (ITelvarenBrush backBrush = TelvarenBrush.Get(backColor))
					{
						graphics.FillRectangle(backBrush, image.Bounds);
					}
					using (ITelvarenPen pen = TelvarenPen.Get(foreColor))
					{
						// ForwardDiagonal is the only style drawn. Its three segments lie on x+y =
						// 7, 15 and 23, eight pixels apart, so copies of the tile placed side by
						// side continue the same lines. Any other style throws, and the catch
						// below disposes the half-built image before rethrowing.
						switch (hatchStyle)
						{
						case TelvarenHatchStyle.ForwardDiagonal:
							graphics.DrawLine(pen, new TelvarenLineSegment(
							                      0, imageSize/2-1, imageSize/2-1, 0));
							graphics.DrawLine(pen, new TelvarenLineSegment(
							                      0, imageSize-1, imageSize-1, 0));
							graphics.DrawLine(pen, new TelvarenLineSegment(
							                      imageSize/2,  imageSize-1, imageSize-1, imageSize/2));
							break;
						default:
							throw new ArgumentException("Invalid hatch style for creating a brush.");
						}
					}
				}
				}
				catch
				{
					image.Dispose();
					throw;
				}

				// The cache keeps its own reference, taken before the image is stored and returned
				// to the caller.
				image.AddReference();
				__hatchImages.Add(hd, image);

				return image;
			}
		}
		#endregion

		#region GradientFill Implementation

		public static void GradientFill(ITelvarenSurface surface, TelvarenRectangleF rect,
			TelvarenGradient grad)
		{
			// A fully transparent start colour draws nothing at all, whatever Color2 is.
			if (grad.Color1.A == 0)
				return; // Transparent gradient, so don't bother

			int total;
			int fromCornerX;
			int fromCorner;
			TelvarenLineSegment line;
			TelvarenVector2F moveStart;
			TelvarenVector2F moveEnd;

			// Equal colours, or a transparent end colour, collapse to a solid fill with Color1.
			if (grad.Color2 == grad.Color1 || grad.Color2.A == 0)
			{
				// Simple, since we are a solid color
				using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(grad.Color1.ToArgb())))
				{
					surface.FillRectangle(brush, rect);
				}
				return;
			}

			// Corner fills sweep xSize + ySize - 1 diagonal lines; side fills replace total with
			// the number of lines across the sweep.
			int xSize = (int)rect.SizeX;
			int ySize = (int)rect.SizeY;
			total = xSize + ySize - 1;
			fromCorner = -1;
			fromCornerX = -1;
			moveStart = new TelvarenVector2F(0,0);
			moveEnd = new TelvarenVector2F(0,0);
			// Each case sets the first line and the per-step movement of its two ends. Side fills
			// start as a full edge and slide it across. Corner fills start as a single point and
			// move one end along each adjacent side, turning that end at fromCorner or fromCornerX
			// so it continues along the opposite side. Any other alignment, such as Center, gets a
			// solid Color1 fill.
			switch (grad.FillFrom)
			{
			case TelvarenAlignment.TopLeft:
				line = new TelvarenLineSegment(rect.X, rect.Y, rect.X, rect.Y);
				moveStart.Y = 1;
				moveEnd.X = 1;
				fromCorner  = ySize-1;
				fromCornerX = xSize-1;
				break;
			case TelvarenAlignment.Top:
				line = new TelvarenLineSegment(rect.X, rect.Y, rect.LastX, rect.Y);
				moveStart.Y = 1;
				moveEnd.Y = 1;
				total     = ySize;
				break;
			case TelvarenAlignment.TopRight:
				line = new TelvarenLineSegment(rect.LastX, rect.Y, rect.LastX, rect.Y);
				moveStart.X = -1;
				moveEnd.Y = 1;
				fromCorner  = xSize-1;
				fromCornerX = ySize-1;
				break;
			case TelvarenAlignment.Right:
				line = new TelvarenLineSegment(rect.LastX, rect.Y, rect.LastX, rect.LastY);
				moveStart.X = -1;
				moveEnd.X = -1;
				total     = xSize;
				break;
			case TelvarenAlignment.BottomRight:
				line = new TelvarenLineSegment(rect.LastX, rect.LastY, rect.LastX, rect.LastY);
				moveStart.Y = -1;
				moveEnd.X = -1;
				fromCorner  = ySize-1;
				fromCornerX = xSize-1;
				break;
			case TelvarenAlignment.Bottom:
				line = new TelvarenLineSegment(rect.LastX, rect.LastY, rect.X, rect.LastY);
				moveStart.Y = -1;
				moveEnd.Y = -1;
				total     = ySize;
				break;
			case TelvarenAlignment.BottomLeft:
				line = new TelvarenLineSegment(rect.X, rect.LastY, rect.X, rect.LastY);
				moveStart.X = 1;
				moveEnd.Y = -1;
				fromCorner  = xSize-1;
				fromCornerX = ySize-1;
				break;
			case TelvarenAlignment.Left:
				line = new TelvarenLineSegment(rect.X, rect.LastY, rect.X, rect.Y);
				moveStart.X = 1;
				moveEnd.X = 1;
				total     = xSize;
				break;
			default:
				using (ITelvarenBrush brush = TelvarenBrush.Get(new TelvarenColor(grad.Color1.ToArgb())))
				{
					surface.FillRectangle(brush, rect);
				}
				return;
			}

			// Worked case, TopLeft on a 4x3 rect, total 6. The start end moves down (0,1) until i
			// reaches 2, then rotates to (1,0) and runs along the bottom. The other end moves
			// right (1,0) until i reaches 3, then rotates to (0,1) and runs down the right side.
			// Each line is drawn in ColorAt(i, total) before both ends move.
			for (int i = 0; i < total; i++)
			{
				using (ITelvarenPen pen = TelvarenPen.Get(
							new TelvarenColor(grad.ColorAt(i, total).ToArgb()), false))
				{
					surface.DrawLine(pen, line);
					if (i == fromCorner)
						moveStart = new TelvarenVector2F(moveStart.Y,-moveStart.X);
					if (i == fromCornerX)
						moveEnd = new TelvarenVector2F(-moveEnd.Y, moveEnd.X);
					line.Start += moveStart;
					line.End += moveEnd;
				}
			}
		}
		#endregion

		#region FillRoundRectangle Implementation

		public static void FillRoundRectangle(ITelvarenSurface surface,
			TelvarenRectangleF rect, ITelvarenBrush backBrush, int cornerRadius)
		{
			// A zero or negative radius draws square corners.
			if (cornerRadius <= 0)
			{
				surface.FillRectangle(backBrush, rect);
				return;
			}

			surface.FillRoundRectangle(backBrush, rect,
				new TelvarenVector2F(cornerRadius, cornerRadius));
		}
		#endregion

		#region Draw3DRoundRectangle Implementation

		public static void Draw3DRoundRectangle(this ITelvarenSurface surface,
			TelvarenRectangleF rect, int edgeWidth, int cornerRadius,
			TelvarenColor color, bool bRaised, bool bFill, bool bOutline, bool bDim)
		{
			// A fully transparent colour draws nothing.
			if (color.A == 0)
				return;

			using (TelvarenTrace.GUI.Draw.Primitives.TraceBlock("Draw3DRoundRectangle"))
			{
				TelvarenSurface3D shape = new TelvarenSurface3D();
				int cy = (int)rect.SizeY;
				int cx = (int)rect.SizeX;
				shape.Color      = color;
				shape.Inset      = !bRaised;
				shape.Brightness = bDim ? 0.8 : 1.0;
				shape.Lined      = bOutline;

				// Edge width and corner radius are each clamped to half the smaller side. Example:
				// a 30x10 rect with edgeWidth 8 and cornerRadius 12 ends up with v2h 5 and iRx 5.
				int v2h = edgeWidth;
				if (v2h > cx/2) v2h = cx/2;
				if (v2h > cy/2) v2h = cy/2;
				int iRx = cornerRadius;
				if (iRx > cx/2) iRx = cx/2;
				if (iRx > cy/2) iRx = cy/2;

				// When there is no corner bitmap (radius and edge both zero) or the edge has no
				// width, the rectangle is filled flat using the unclamped cornerRadius.
				TelvarenEdgeSpec es = Get3DEdge(shape, iRx, v2h);
				if (es.RenderedImage == null || v2h <= 0)
				{
					using (ITelvarenBrush aboveBrush = TelvarenBrush.Get(color))
					{
						FillRoundRectangle(surface, rect, aboveBrush, cornerRadius);
					}
					return;
				}

				Draw3DRoundedBorder(surface, rect, es , v2h);

				// The face is filled only when the two edges leave some interior. Its colour is
				// lit with a normal pointing straight out of the surface, and its corner radius is
				// reduced by the edge width so the fill follows the inside of the bevel.
				if (bFill && (2 * v2h) < Math.Min(rect.SizeX, rect.SizeY))
				{
					TelvarenRectangleF inside = new TelvarenRectangleF(rect.X + v2h, rect.Y + v2h,
							rect.SizeX - 2 * v2h, rect.SizeY - 2 * v2h);

					using ( ITelvarenBrush insideBrush =
						TelvarenBrush.Get(shape.ColorAt(new TelvarenScaledIntVector3D(0, 0, 0.5))) )
					{
						FillRoundRectangle(surface, inside, insideBrush,
						                   Math.Max(0, iRx - v2h));
					}
				}
			}
		}
		#endregion

		#region Draw3DSquareRectangle Implementation

		public static void Draw3DSquareRectangle(this ITelvarenSurface surface,
			TelvarenRectangleF rect, int edgeWidth, TelvarenColor color,
			bool bRaised, bool bFill, bool bOutline, bool bDim)
		{
			if (color.A == 0)
				return;

			// Unlike the rounded variant, this uses no cached bitmap: each bevel band is drawn
			// line by line with Draw3DMiterEdge.
			TelvarenSurface3D shape = new TelvarenSurface3D();
			int cy = (int)rect.SizeY;
			int cx = (int)rect.SizeX;
			shape.Color      = color;
			shape.Inset      = !bRaised;
			shape.Brightness = bDim ? 0.8 : 1.0;
			shape.Lined      = bOutline;

			// The edge width is clamped to half of each side.
			int v2h = edgeWidth;
			if (v2h > cx/2) v2h = cx/2;
			if (v2h > cy/2) v2h = cy/2;

			TelvarenRectangleF inside = new TelvarenRectangleF(rect.X + v2h, rect.Y + v2h,
				rect.SizeX - 2 * v2h, rect.SizeY - 2 * v2h);

			// The fill covers the whole rectangle, not only the inside, and runs before the edges
			// so they paint over it. It is skipped when the edges meet in the middle.
			if (bFill && inside.SizeX > 0 && inside.SizeY > 0)
			{
				using ( ITelvarenBrush insideBrush =
					TelvarenBrush.Get(shape.ColorAt(new TelvarenScaledIntVector3D(0, 0, 0.5))) )
				{
					surface.FillRectangle(insideBrush, rect);
				}
			}

			// Bands are drawn top, left, right, bottom, each with its outward normal. Each band
			// tapers at 45 degrees, so neighbouring bands meet along the corner diagonals, and
			// later bands paint over earlier ones where they overlap.
			if (v2h > 0)
			{
				inside.X      = rect.X;
				inside.Y      = rect.Y;
				inside.SizeX = rect.SizeX;
				inside.SizeY = v2h;
				Draw3DMiterEdge(surface, shape, inside, 0, -1);

				inside.X      = rect.X;
				inside.Y      = rect.Y;
				inside.SizeX = v2h;
				inside.SizeY = rect.SizeY;
				Draw3DMiterEdge(surface, shape, inside, -1, 0);

				inside.X      = rect.LastX-v2h;
				inside.Y      = rect.Y;
				inside.SizeX = v2h;
				inside.SizeY = rect.SizeY;
				Draw3DMiterEdge(surface, shape, inside, 1, 0);

				inside.X      = rect.X;
				inside.Y      = rect.LastY-v2h;
				inside.SizeX = rect.SizeX;
				inside.SizeY = v2h;
				Draw3DMiterEdge(surface, shape, inside, 0, 1);
			}
		}
		#endregion

		#region Draw3DStrip Implementation

		public static void Draw3DStrip(this ITelvarenSurface surface,
			TelvarenRectangleF rect, int edgeWidth, TelvarenColor color,
			bool bRaised, bool bFill, bool bOutline, bool bDim)
		{
			if (color.A == 0)
				return;

			TelvarenSurface3D shape = new TelvarenSurface3D();
			int cy = (int)rect.SizeY;
			int cx = (int)rect.SizeX;
			shape.Color      = color;
			shape.Inset      = !bRaised;
			shape.Brightness = bDim ? 0.8 : 1.0;
			shape.Lined      = bOutline;

			int v2h = edgeWidth;

			// The fill is drawn first so the edge strips drawn afterwards stay visible.
			if (bFill)
			{
				using (ITelvarenBrush fillBrush =
					TelvarenBrush.Get(shape.ColorAt(new TelvarenScaledIntVector3D(0,0,0.5))) )
				{
					surface.FillRectangle(fillBrush, rect);
				}
			}

			// The bevel runs along the longer side. A wide strip gets top and bottom edges lit
			// from above (light 0,-1,1); a tall strip gets left and right edges lit from the left.
			// In both cases the edge width is clamped to half of the short side.
			bool xMajor = cx >= cy;

			if (xMajor)
			{
				shape.SetLightSource(0, -1, 1);
				if (v2h > cy/2) v2h = cy/2;
			}
			else
			{
				shape.SetLightSource(-1, 0, 1);
				if (v2h > cx/2) v2h = cx/2;
			}

			if (v2h <= 0)
				return;
			// A square spec (radius equal to edge) is requested only for its edge strip images; no
			// corners are drawn here.
			TelvarenEdgeSpec es = Get3DEdge(shape, v2h, v2h);
			if (es.RenderedImage == null)
				return;

			if (xMajor)
			{
				// The top band tiles the first v2h rows of the horizontal strip and the bottom
				// band tiles its last v2h rows. Tiling is anchored at each band's own location.
				TelvarenRectangleF source = es.HorizontalEdgeImage.Bounds;
				source.SizeY = v2h;
				TelvarenRectangleF dest = new TelvarenRectangleF(rect.X, rect.Y, rect.SizeX, v2h);
				TileImage(surface, es.HorizontalEdgeImage, dest, source, dest.Location);

				source = es.HorizontalEdgeImage.Bounds;
				source.Y = source.LastY - v2h;
				dest.Y = rect.LastY - v2h;
				TileImage(surface, es.HorizontalEdgeImage, dest, source, dest.Location);
			}
			else // Y Major
			{
				// The tall case mirrors the wide one, using the first and last v2h columns of the
				// vertical strip.
				TelvarenRectangleF source = es.VerticalEdgeImage.Bounds;
				source.SizeX = v2h;
				TelvarenRectangleF dest = new TelvarenRectangleF(rect.X, rect.Y, v2h, rect.SizeY);
				TileImage(surface, es.VerticalEdgeImage, dest, source, dest.Location);

				source = es.VerticalEdgeImage.Bounds;
				source.X = source.LastX - v2h;
				dest.X = rect.LastX - v2h;
				TileImage(surface, es.VerticalEdgeImage, dest, source, dest.Location);
			}
		}
		#endregion  // Draw3DStrip()

		#region Draw3DLED Implementation

		public static void Draw3DLED(ITelvarenSurface surface, TelvarenRectangleF rect, TelvarenColor color, bool bOn)
		{
			if (color.A == 0)
				return;

			// The lit state uses the given colour with a sharper shine and high ambient light. The
			// unlit state darkens the colour and lowers both, so the same dome looks dim.
			TelvarenSurface3D shape = new TelvarenSurface3D();
			shape.Color     = bOn ? color : color.Darken(3);
			shape.Shine     = bOn ? 5 : 2;
			shape.Ambience = bOn ? 0.7 : 0.1;

			int cy = (int)rect.SizeY;
			int cx = (int)rect.SizeX;
			// The edge is half the shorter side, rounded up, so the bevel reaches the centre and
			// the whole LED is shaded as a dome. Example: an 11x20 rect gives (11+1)/2 = 6.
			int v2h = cy < cx ? (cy+1)/2 : (cx+1)/2;

			TelvarenEdgeSpec es = Get3DEdge(shape, v2h, v2h);
			if (es.RenderedImage == null)
			{
				using (ITelvarenBrush onBrush = TelvarenBrush.Get(shape.Color))
				{
					surface.FillRoundRectangle(onBrush, rect, new TelvarenVector2F(v2h, v2h));
				}
				return;
			}

			Draw3DRoundedBorder(surface, rect, es, v2h);
		}
		#endregion  // Draw3DLED()

		#region DrawGlow Implementation

		#region DrawGlow

		// Pass in an image where pixels of the background color are the dark
		// area and every other pixel is glow base.
		// smear=1 gives a 3x3 kernel.

		// KLUDGE: We need to clip the blur target bitmap to exclude the border
		//   where the the blur kernel tries to pull in image pixels.
		//	 This will only correctly render text that is NOT clipped by the buffer.

		public static unsafe void
		DrawGlow(ITelvarenImage image, TelvarenColor glow, TelvarenColor bg, int smear)
		{
			// Nothing is drawn for a transparent glow, a null image, or a device-dependent buffer;
			// the work below locks and edits the buffer's pixels directly.
			if (glow.A == 0 || image == null || image.Buffer.IsDeviceDependent)
				return;

			int x = (int)image.Bounds.SizeX;
			int y = (int)image.Bounds.SizeY;
			// Two byte maps the size of the image hold the mask and the intermediate blur result;
			// they are pinned so the pointer arithmetic below can index them.
			int size = x*y;
			int totalsub = 0;
			int xmax, xmin = x, ymax, ymin = y;

			unsafe
			{
				fixed (byte* bmpsub  = new byte[size])
				fixed (byte* bmptemp = new byte[size])
				{
					// The buffer is locked for reading and writing over the image's own region
					// within it, and it is unlocked in finally whatever happens.
					ITelvarenImageData data = image.Buffer.LockBits(
						image.BufferBounds, TelvarenImageLockMode.ReadWrite);
					try
					{
						TelvarenPixelFormat pixelFormat = image.Buffer.PixelFormat;
						// The first pass builds the mask: 0 where a pixel equals the background
						// colour and 255 elsewhere, one byte per pixel with rows packed at width
						// x, while bmptemp is cleared. Each format steps through source rows by
						// the stride, converted to that format's pixel unit.
						switch (pixelFormat)
						{
						case TelvarenPixelFormat.Rgb565:
							{
								IntPtr origin = data.Scan0;
								// note: delta will be in the short pointer scale of 2bytes/pixel
								short* pixel  = (short*)origin.ToPointer();
								// IPL uses a rounding function, we just truncate
								short refblack = TelvarenColorConversion.
								                 Rgb888ToRgb565(bg.Argb);

								// The stride is in bytes; halving it gives the row step in 16-bit
								// pixels.
								int delta = data.Stride / 2;
								int sx = 0;
								int tx = 0;
								for (int i = 0; i < y; i++)
								{
									for (int j = 0; j < x; j++)
									{
										if (pixel[sx+j] == refblack)
											bmpsub[tx] = 0;
										else
											bmpsub[tx] = 255;
										bmptemp[tx++] = 0;
									}
									sx += delta;
								}
								break;
							}
						case TelvarenPixelFormat.Rgb888:
							{
								IntPtr origin = data.Scan0;
								byte* pixel   = (byte*)origin.ToPointer();
								// Pixels are stored blue, green, red, so bytes +2, +1 and +0 are
								// reassembled as 0xRRGGBB to compare with the RGB part of the
								// background colour.
								int refbbgr   = bg.Argb & 0x00FFFFFF;
								//  detlta is stride in bytes!
								int delta = data.Stride;
								int sx    = 0;
								int tx    = 0;

								for (int i=0; i<y; i++)
								{
									for (int j=0; j<x*3; j+=3)
									{
										int p = (pixel[sx+j+2]<<16)+(pixel[sx+j+1]<<8)+
										        pixel[sx+j];
										if (p == refbbgr)
											bmpsub[tx] = 0;
										else
											bmpsub[tx] = 255;
										bmptemp[tx++] = 0;
									}
									sx += delta;
								}
								break;
							}
						case TelvarenPixelFormat.Rgb888X:
							{
								IntPtr origin=data.Scan0;
								int* pixel = (int*)origin.ToPointer();
								int refbbgr = bg.Argb & 0x00FFFFFF;
								// note: length  will be in the int* scale of 4
								// bytes/pixel
								int delta = data.Stride / 4;
								int sx = 0;
								int tx = 0;
								for (int i = 0; i < y; i++)
								{
									for (int j=0; j<x; j++)
									{
										if (pixel[sx+j] == refbbgr)
											bmpsub[tx] = 0;
										else
											bmpsub[tx] = 255;
										bmptemp[tx++] = 0;
									}
									sx += delta;
								}
								break;
							}
						default:
							throw new ArgumentException(
								"Unsupported pixel format");
						}

						//********************************************************************
						// Computing bounding rectangle and count to detect words with no
						// match;

						xmax = x;
						// xmax and xmin start at x and 0 and close in on the lowest and highest
						// columns holding a 255 entry; ymax and ymin do the same for rows. After
						// padding by smear and clamping, they give the half-open ranges [xmax,
						// xmin) of columns and [ymax, ymin) of rows that the blur passes visit.
						xmin = 0;
						ymax = y;
						ymin = 0;

						int index = 0;
						int matches = 0;
						for(int j=0; j<y; j++)
						{
							for(int i=0; i<x; i++)
							{
								if (bmpsub[index++] == 255)
								{
									if (i<xmax)
										xmax=i;
									if (i>xmin)
										xmin=i;

									if (j<ymax)
										ymax=j;
									if (j>ymin)
										ymin=j;

									matches++;
								}
							}
						}

						// Example: mask pixels in columns 5..9 with smear 2 give columns from 3 up
						// to, but not including, 12.
						xmax = Math.Max(0, xmax-smear);
						xmin = Math.Min(x, xmin+smear+1);
						ymax = Math.Max(0, ymax-smear);
						ymin = Math.Min(y, ymin+smear+1);
						//********************************************************************

						int size_smear = 2*smear+1;

						fixed (int* kern = new int [size_smear])
						{
							// The weights form a parabola: kern[i] = (smear+1)^2 - (smear-i)^2.
							// For smear 1 they are 3, 4, 3 with a total of 10; scaled by
							// 1024/total they become 307, 409, 307, so a weighted sum shifted
							// right by 10 is back in byte range.
							int kern2 = (smear+1)*(smear+1);
							// compute relative gaussian weights
							for (int i=0; i<size_smear; i++)
							{
								totalsub += kern[i]=
								            kern2-(smear-i)*(smear-i);
							}

							// compute weights as scaled by 2^10
							for (int i=0; i < size_smear; i++)
								kern[i] = kern[i]*1024/totalsub;

							// Horizontal pass from bmpsub into bmptemp, one column j at a time,
							// down the rows in range. l and m trim the kernel where it would reach
							// past the left or right image edge, and u is the column under kernel
							// tap 0.
							int max = 0;
							// apply gaussian in the x direction
							// to the smoothed map into the bitmap
							for (int j=xmax; j<xmin; j++)
							{
								int l = Math.Max(0, smear - j);
								int m = Math.Min(x - j + smear, size_smear);
								int u = j - smear;
								int delimj = ymax*x;
								byte dest;
								for (int i=ymax; i<ymin; i++)
								{
									int temp = 0;
									for (int k=l; k<m; k++)
									{
										temp += kern[k]*bmpsub[u+delimj+k];
									}
									dest = (byte)Math.Min(temp>>10,
										255);
									bmptemp[j+delimj] = dest;

									if (dest > max)
										max = dest;

									delimj+=x;
								}
							}

							// If the strongest blurred value is below 255, the whole map is
							// stretched so that value becomes 255; pixels outside the visited
							// range are still 0 and stay 0.
							if(max<255 & max > 0)
							{
								for(int i=0; i<size; i++)
									bmptemp[i] = (byte)(bmptemp[i]*255/max);
							}

							// apply gaussian in the y direction
							// to the smoothed map into the bitmap
							max = 0;
							// Vertical pass from bmptemp back into bmpsub, trimming the kernel at
							// the top and bottom edges in the same way. idx is the row offset of
							// the first tap in use, and each tap steps one row (x bytes) down.
							for (int j=ymax; j<ymin; j++)
							{
								int l = Math.Max(smear - j, 0);
								int m = Math.Min(y - j + smear, size_smear);
								int temp;
								byte dest;
								int idx = (j-smear + l) * x;
								int idx1=j*x;
								for (int i=xmax; i<xmin; i++)
								{
									temp = 0;
									int index2 = idx;
									for (int k=l; k<m; k++)
									{
										temp += kern[k] * bmptemp[i + (index2)];
										index2+= x;
									}
									dest = (byte)Math.Min(temp>>10, 255);
									bmpsub[i+idx1] = dest;
									if (dest > max)
										max = dest;
								}
								idx1+=x;
							}

							// A second stretch, so the final alpha map peaks at 255 unless it is
							// all zero.
							if(max<255 & max > 0)
							{
								for(int i=0; i<size; i++)
									bmpsub[i] = (byte)(bmpsub[i]*255/max);
							}
						}

						// It should be impossible to exceed 255 in this operation.
						// alpha = bmpsub[z]/255  (0..1)
						// pixel = glow[i]*alpha + (1-alpha)*refglow

						int colr = glow.R;
						// The final pass replaces every pixel with the glow and background colours
						// mixed by the alpha map. A 256-entry table per format precomputes the mix
						// for each alpha value, so the work per pixel is one lookup.
						int refr = bg.R;
						int colg = glow.G;
						int refg = bg.G;
						int colb = glow.B;
						int refb = bg.B;

						switch (pixelFormat)
						{
						case TelvarenPixelFormat.Rgb565:
							{
								// Each 565 field is taken from the top bits of the 16-bit weighted
								// sum alpha*glow + (255-alpha)*bg + 128. Masking with 0xF800 keeps
								// red's top 5 bits in place, >>5 & 0x7E0 puts green's top 6 bits
								// into bits 5..10, and >>11 & 0x1F puts blue's top 5 bits at the
								// bottom.
								short[] converted = new short[256];
								for (int i=0; i<256; ++i)
								{
									int i2 = 255-i;
									// weighted sum, centered and normalized
									converted[i] = (short)(
									    // (31+1)/2=16 (32 col), (255+1)/2 = 128=0x80
									    (((i*colr+i2*refr + 128) &0xF800) +
									    // (63+1)/2 = 32=0x20 (64 col)
										((i*colg+i2*refg + 128) >> 5 & 0x7E0)) +
									    // (31+1)/2=16 (32 col), (255+1)/2 = 128=0x80
									    (((i*colb+i2*refb + 128) >> 11)&0x1F));
								}

								IntPtr origin=data.Scan0;
								short* pixel = (short*) origin.ToPointer();
								int delta = data.Stride / 2;
								int sx = 0;
								int k = 0;

								for(int j = 0; j < y; ++j)
								{
									for(int i =0; i<x; ++i)
									{
										pixel[sx+i] = converted[bmpsub[k++]];
									}
									sx += delta;
								}
								break;
							}
						case TelvarenPixelFormat.Rgb888:
							{
								byte[] converted_R = new byte[256];
								byte[] converted_G = new byte[256];
								byte[] converted_B = new byte[256];
								// For each alpha i, a channel is (i*glow + (255-i)*bg + 128) >> 8,
								// a rounded blend. Example: i 255, glow 200 and bg 0 give
								// (51000+128)>>8 = 199.
								for (int i=0; i<256; ++i)
								{
									int i2 = 255-i;

									// weighted sum, centered and normalized
									unchecked
									{
										converted_R[i] = (byte)(
										        (i*colr+i2*refr +128)	>> 8);
										converted_G[i] = (byte)(
										        (i*colg+i2*refg +128) >> 8);
										converted_B[i] = (byte)(
										        (i*colb+i2*refb +128) >> 8);
									}
								}

								IntPtr origin=data.Scan0;
								byte* pixel = (byte*)origin.ToPointer();
								int delta = data.Stride;
								int sx = 0;
								int k = 0;

								for(int j = 0; j < y; ++j)
								{
									// Bytes are written back in blue, green, red order, matching
									// how the mask pass read them.
									for(int i = 0; i < x*3; i += 3)
									{
										pixel[i+sx+2] = converted_R[bmpsub[k]];
										pixel[i+sx+1] = converted_G[bmpsub[k]];
										pixel[i+sx] = converted_B[bmpsub[k++]];
									}
									sx += delta;
								}
								break;
							}
						case TelvarenPixelFormat.Rgb888X:
							{
								int[] converted = new int[256];
								for (int i=0; i<256; ++i)
								{
									// Packs the three blended channels as 0xRRGGBB, leaving the
									// top byte zero.
									int i2 = 255-i;
									// weighted sum, centered and normalized
									converted[i] = ((i*colr+i2*refr +128)>>8<<16)+
									               ((i*colg+i2*refg+128)>>8<<8)+
									               ((i*colb+i2*refb+128)>>8);
								}

								IntPtr origin=data.Scan0;
								int* pixel = (int*)origin.ToPointer();
								int delta = data.Stride / 4;
								int sx = 0;
								int k = 0;

								for(int j = 0; j < y; ++j)
								{
									for(int i = 0; i < x; ++i)
									{
										pixel[i+sx] = converted[bmpsub[k++]];
									}
									sx += delta;
								}
								break;
							}
						default:
							throw new ArgumentException(
								"Unsupported pixel format");
						}
					}
					finally
					{
						image.Buffer.UnlockBits(data);
					}
				}
			}
		}
		#endregion
		#endregion

		#region ManualWordBreak Implementation

		// KLUDGE: This should not be necessary, but some font faces don't break
		// text appropriately when numbers and letters are mixed, so the measured
		// text does not fit the box.

		// Not a great approach; we break at the end, then move in whitespace until
		// it matches the number of dimensional lines needed.   Uses a smart back
		// track, since we should no break in the middle of a line, and a smart
		// foward track so we don't ignore valid partial fits.
		public static string
		ManualWordBreak(ITelvarenSurface surface, string s, ITelvarenFont font, TelvarenVector2F sizeLimit)
		{
			// A null string or font, or a width of zero or less, returns an empty string rather
			// than the input.
			if (s == null || font == null || sizeLimit.X <= 0)
			{
				return "";
			}

			int len = s.Length;
			// limit caps the string's growth at twice its original length, so at most that many
			// spaces can be inserted before the forward loop stops.
			int limit = 2*len;
			int pos = (len+1)/2; // Defaults to middle of string length.
			string Break = string.Copy(s);
			// move backwards to do a shorting break
			while (pos > 0 && surface.MeasureStringLtd(
					Break.Substring(0,pos), font, sizeLimit).X > sizeLimit.X)
				pos--;

			// When not even one character fits, the input is returned unchanged.
			if (pos == 0) // string is pure whitespace, or a very tiny size
				return s;

			// from marks where the current line begins, so backtracking never moves a break back
			// before the previously inserted space.
			int from = 1;
			// move forwards to allow all of the different lines
			for (;pos<=len && len<limit; pos++)
			{
				// When the prefix up to pos overflows the width, lpos walks back while each
				// one-shorter prefix still measures the same height, that is, while it stays on
				// the same wrapped line. If that finds a point after from, pos moves there, and a
				// space is inserted before character pos-1 to give the text layout a break point.
				TelvarenVector2F baseline = surface.MeasureStringLtd(
						Break.Substring(0, pos), font, sizeLimit);
				if (baseline.X > sizeLimit.X)
				{
					// back track up the line
					int lpos=pos;
					while (lpos>from && surface.MeasureStringLtd(
							Break.Substring(0, lpos-1), font, sizeLimit).Y == baseline.Y)
					{
						lpos--;
					}

					if (lpos > from)
						pos = lpos;
					Break = Break.Insert(pos-1, " ");
					// The inserted space lengthens the string, so len follows it, and the next
					// line is taken to start just past the space.
					len++;
					from = pos+1;

					// Stops as soon as the whole rewritten string fits the width.
					if (surface.MeasureStringLtd(Break, font, sizeLimit).X <= sizeLimit.X)
						break;
				}
			}
			return Break;
		}
		#endregion

		#region DrawFormattedText Implementation

		/// <summary>
		/// Pass in the true background color, and this will return a suitable shadow color
		/// that is "one contrast step" away.  Used by dropshadow.
		/// </summary>
		/// <param name="foreground">Foreground color of text whose shadow color is
		/// to be determined.</param>
		/// <param name="background">Current background color (either base or selected
		/// background).</param>
		/// <returns>The suggested shadow color to use.</returns>
		public static TelvarenColor ShadowColor(TelvarenColor foreground, TelvarenColor background)
		{
			byte foreBrightness = foreground.Brightness;
			byte backBrightness = background.Brightness;
			// When the background is no brighter than the text, the background is darkened, unless
			// both are dark (background 32 or less, text 128 or less), in which case it is
			// brightened. When the background is brighter, a foreground above 64 is darkened;
			// otherwise the background is brightened by a step that grows as the background gets
			// darker. Example: background 100 and foreground 40 brighten the background by
			// (256-100)/64+1 = 3.
			if (backBrightness <= foreBrightness)
			{
				if (backBrightness > 32)
					return background.Darken(2);
				else if (foreBrightness > 128)
					return background.Darken(2);
				else
					return background.Brighten(3);
			}
			else
			{
				if (foreBrightness > 64)
					return foreground.Darken(2);
				else if (backBrightness < 224)
					return background.Brighten((256-backBrightness)/64+1);
				else if (foreBrightness < 128)
					return background.Brighten(3);
				else
					return background.Darken(2);
			}
		}

		public static void DrawFormattedText(ITelvarenSurface surface, string textToDraw,
			ITelvarenFont font, TelvarenRectangleF textBounds,
			ITelvarenBrush fgBrush, ITelvarenBrush bgBrush,
			TelvarenHorizontalAlignment horizontalAlignment,
			TelvarenVerticalAlignment verticalAlignment, float margin,
			TelvarenDecoration decoration,
			bool enableGlow, ref ITelvarenImage glowImage,
			TelvarenColor defaultBackgroundColor)
		{
			// Everything is drawn clipped to textBounds, and the caller's clip is restored in
			// finally.
			TelvarenRectangleF save = surface.ClipBounds;
			surface.ClipBounds = TelvarenRectangleF.Intersect(save, textBounds);
			try
			{
				TelvarenStringFormat format = new TelvarenStringFormat(horizontalAlignment,
					verticalAlignment, 0/*stringFormatFlags*/);

				TelvarenRectangleF textBox = textBounds;
				// The margin is taken only from aligned sides: left and top alignment move the box
				// in and shrink it, right and bottom alignment only shrink it, and centre
				// alignment ignores the margin.
				switch (horizontalAlignment)
				{
				case TelvarenHorizontalAlignment.Left:
					textBox.X += margin;
					textBox.SizeX -= margin;
					break;
				case TelvarenHorizontalAlignment.Right:
					textBox.SizeX -= margin;
					break;
				}

				switch (verticalAlignment)
				{
				case TelvarenVerticalAlignment.Top:
					textBox.Y += margin;
					textBox.SizeY -= margin;
					break;
				case TelvarenVerticalAlignment.Bottom:
					textBox.SizeY -= margin;
					break;
				}

				string textToDraw2 = textToDraw;
				TelvarenVector2F textSize = surface.MeasureStringLtd(textToDraw2, font,
					textBox.Size);

				// Text wider than the box is rewritten by ManualWordBreak and measured again, and
				// every later draw uses the rewritten string.
				if (textSize.X > textBox.SizeX)
				{
					textToDraw2 = ManualWordBreak(surface, textToDraw, font, textBox.Size);
					textSize = surface.MeasureStringLtd(textToDraw2, font, textBox.Size);
				}

				// Shrinks the box to the measured text size and places it by alignment within the
				// margin-adjusted box.
				textBox = GetTextRectangle(horizontalAlignment,
					verticalAlignment, textBox, textSize);

				int glowSize = decoration.GlowSize;

				// A visible glow first moves the text inward by the glow size on aligned sides, so
				// the halo stays inside the bounds.
				if (glowSize > 0)
				{
				    if (decoration.GlowColor.A > 0)
				    {
						switch (format.HorizontalAlignment)
						{
						case TelvarenHorizontalAlignment.Left:
							textBox.X += glowSize;
							break;
						case TelvarenHorizontalAlignment.Right:
							textBox.X -= glowSize;
							break;
						}

						switch (format.VerticalAlignment)
						{
						case TelvarenVerticalAlignment.Top:
							textBox.Y += glowSize;
							break;
						case TelvarenVerticalAlignment.Bottom:
							textBox.Y -= glowSize;
							break;
						}

						// The glow is rendered only when enabled and when some of the text lies
						// inside the current clip; with the glow disabled, the text still keeps
						// the shifted position.
						if (enableGlow)
						{
						    TelvarenRectangleF clippedText = TelvarenRectangleF.Intersect(
							    textBox, surface.ClipBounds);
						    if (clippedText.SizeX > 0 && clippedText.SizeY > 0)
						    {
							    TelvarenRectangle glowRect = textBox.Round();
								glowRect.Grow(glowSize);
								// glowImage belongs to the caller and is reused across calls. It
								// is replaced, with the old image disposed, only when the glow
								// rectangle (the text box rounded and grown by glowSize on every
								// side) changes size.
								if (glowImage == null || glowImage.Bounds.Size
									!= (TelvarenVector2F)glowRect.Size)
								{
									if (glowImage != null)
									{
										glowImage.Dispose();
										glowImage = null;
									}
									glowImage = new TelvarenImage(glowRect.Size,
										TelvarenPixelFormat.Device, null, false);
								}

								if (glowImage != null)
								{
									// colorBack is the decoration's glow colour, used to draw the
									// text; colorGlow is the background sampled from the surface
									// at the top-left visible text point, or
									// defaultBackgroundColor if reading that pixel throws.
									TelvarenColor colorBack =
										decoration.TelvarenGlowColor;
									TelvarenColor colorGlow;
									try
									{
										colorGlow = surface.GetPixel(clippedText.Location);
									}
									catch
									{
										colorGlow = defaultBackgroundColor;
									}
									using ( ITelvarenSurface surface2 = CreateSurface(glowImage) )
									{
										// The image is filled with the sampled background, reusing
										// bgBrush when it already has that colour, and the text is
										// drawn in the glow colour inset by glowSize. DrawGlow
										// then turns every non-background pixel into a blurred
										// halo blended over that background, and the result is
										// copied onto the surface.
										if (bgBrush != null &&
											bgBrush.Color == colorGlow)
										{
											surface2.FillRectangle(bgBrush, glowImage.Bounds);
										}
										else
										{
											using (ITelvarenBrush brush =TelvarenBrush.Get(colorGlow))
											{
												surface2.FillRectangle(brush, glowImage.Bounds);
											}
										}

										using (ITelvarenBrush brush = TelvarenBrush.Get(colorBack))
										{
											TelvarenRectangleF glowBox = new TelvarenRectangleF(
													new TelvarenVector2F(), glowRect.Size);
											glowBox.Shrink(glowSize);
											surface2.DrawString(textToDraw2, font,
												brush, glowBox, format);
										}
									}
									DrawGlow(glowImage, colorBack, colorGlow, glowSize);
									surface.DrawImage(glowImage, glowRect,
										glowImage.Bounds);
								}
							}
						}
				    }
				}

				// The drop shadow draws the same text one pixel down and to the right in a colour
				// from ShadowColor, with an empty colour standing in for a missing brush. The box
				// is then moved back before the main text is drawn on top.
				if (decoration.DropShadow)
				{
					textBox.X += 1;
					textBox.Y += 1;

					using (ITelvarenBrush shadowBrush = TelvarenBrush.Get(
							ShadowColor((fgBrush == null ? TelvarenColors.Empty : fgBrush.Color),
								(bgBrush == null ? TelvarenColors.Empty : bgBrush.Color))))
					{
						surface.DrawString(textToDraw2, font, shadowBrush, textBox, format);
					}
					textBox.X -= 1;
					textBox.Y -= 1;
				}
				surface.DrawString(textToDraw2, font, fgBrush, textBox, format);
			}
			finally
			{
				surface.ClipBounds = save;
			}
		}
		#endregion

		#region DrawImage Implementation

		public static void DrawImage(ITelvarenSurface surface, ITelvarenImage image,
			TelvarenRectangleF rect, TelvarenAlignment alignment, int margin)
		{
			if (image != null)
			{
				try
				{
					// An image larger than rect is shrunk to fit, keeping its aspect ratio; a
					// smaller image is never enlarged.
					TelvarenRectangleF imageBounds = image.Bounds;

					// Mini-scale may be more effective, but we don't support proper scaling
					// in the draw methods yet.
					float scale = GetImageScale(rect, imageBounds);
					if (scale < 1.0f)
					{
						imageBounds.SizeX *= scale;
						imageBounds.SizeY *= scale;
					}

					// Align the drawn bitmap within the slot
					TelvarenVector2F imageLoc = GetContentLocation(alignment,
						rect, imageBounds.Size, margin);
					TelvarenRectangleF hdrawR = new TelvarenRectangleF(imageLoc, imageBounds.Size);

					// The pixel at the buffer's origin is used as the transparent key colour, or
					// Magenta when there is no buffer.
					TelvarenColor backgroundColor = image.Buffer != null? image.Buffer.GetPixel(TelvarenVector2.Empty)
					                 : TelvarenColors.Magenta;
					surface.DrawImageTransparent(image, hdrawR, image.Bounds, backgroundColor);
				}
				catch
				{
					// Try to draw the bitmap for free. Surface will clip to target as needed.
					surface.DrawImage(image, rect, image.Bounds);
				}
			}
		}

		public static void DrawImageOpaque(ITelvarenSurface surface, ITelvarenImage image,
				TelvarenRectangleF rect, TelvarenAlignment alignment, int margin)
		{
			if (image != null)
			{
				try
				{
					// Sizes and places the image exactly as DrawImage does, but draws it without a
					// transparent key; any exception is swallowed and nothing is drawn.
					TelvarenRectangleF imageBounds = image.Bounds;

					// Mini-scale may be more effective, but we don't support proper scaling
					// in the draw methods yet.
					float scale = GetImageScale(rect, imageBounds);
					if (scale < 1.0f)
					{
						imageBounds.SizeX *= scale;
						imageBounds.SizeY *= scale;
					}

					// Align the drawn bitmap within the slot
					TelvarenVector2F  imageLoc = GetContentLocation(alignment,
						rect, imageBounds.Size, margin);
					TelvarenRectangleF hdrawR = new TelvarenRectangleF(imageLoc, imageBounds.Size);

					surface.DrawImage(image, hdrawR, image.Bounds);
				}
				catch
				{
					//  this call returns failure if the dest rect is off the bitmap rect
					//  in a total sense.
				}
			}
		}

		#endregion

		#region LayoutContent Implementation

		public static TelvarenRectangleF
		GetTextRectangle(TelvarenAlignment textAlign, TelvarenRectangleF ctrl, TelvarenVector2F size)
		{
			// Content larger than the control is clamped to the control's size. Edge alignments
			// sit one pixel in from that edge, and centred ones use mx and my. Example: ctrl
			// 100x20 at (10,5), text 40x30, BottomRight: the size becomes 40x20, raw is (100-40-1,
			// 20-20-1) = (59,-1), and the offset result is (69,4).
			TelvarenVector2F cloneSize = size;
			cloneSize.X = Math.Min(cloneSize.X, ctrl.SizeX);
			cloneSize.Y = Math.Min(cloneSize.Y, ctrl.SizeY);
			float mx = ctrl.SizeX/2.0f-cloneSize.X/2;
			float my = ctrl.SizeY/2.0f-cloneSize.Y/2;
			TelvarenRectangleF raw;
			switch (textAlign)
			{
			case TelvarenAlignment.TopLeft:
				raw = new TelvarenRectangleF(1, 1, cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.Top:
				raw = new TelvarenRectangleF(mx, 1, cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.TopRight:
				raw = new TelvarenRectangleF(ctrl.SizeX-cloneSize.X-1,
										1, cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.Left:
				raw = new TelvarenRectangleF(1, my, cloneSize.X, cloneSize.Y);
				break;
			// Center shares the default branch, so any alignment value not listed here is centred.
			case TelvarenAlignment.Center:
			default:
				raw = new TelvarenRectangleF(mx, my, cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.Right:
				raw = new TelvarenRectangleF(ctrl.SizeX-cloneSize.X-1,
										my, cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.BottomLeft:
				raw = new TelvarenRectangleF(1, ctrl.SizeY-cloneSize.Y-1,
										cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.Bottom:
				raw = new TelvarenRectangleF(mx, ctrl.SizeY-cloneSize.Y-1,
										cloneSize.X, cloneSize.Y);
				break;
			case TelvarenAlignment.BottomRight:
				raw = new TelvarenRectangleF(ctrl.SizeX-cloneSize.X-1, ctrl.SizeY-cloneSize.Y-1,
										cloneSize.X, cloneSize.Y);
				break;
			}

			raw.X+=ctrl.X;
			raw.Y+=ctrl.Y;
			return raw;
		}

		public static TelvarenRectangleF
		GetTextRectangle(
			TelvarenHorizontalAlignment horizontalAlignment,
			TelvarenVerticalAlignment verticalAlignment,
			TelvarenRectangleF ctrl, TelvarenVector2F size)
		{
			// Combines the two axis alignments into one value and applies the rules of the
			// overload above.
			return GetTextRectangle(TelvarenConvert.ToTelvarenAlignment(
						horizontalAlignment, verticalAlignment), ctrl, size);
		}

		/// <summary>
		/// Gets the factor by which the image must be scaled to fit the rectangle.
		/// </summary>
		public static float GetImageScale(TelvarenRectangleF rect, TelvarenRectangleF imageBounds)
		{
			float imageWidth = imageBounds.SizeX;
			float imageHeight = imageBounds.SizeY;
			// An image with zero width or height reports scale 1, so it is left at its own size.
			// Otherwise the smaller of the width and height ratios is the largest factor that fits
			// both. Example: a 200x100 image in a 50x50 rect gives min(0.25, 0.5) = 0.25.
			if (imageWidth == 0 || imageHeight == 0)
				return 1.0f;

			return Math.Min(rect.SizeX/imageWidth, rect.SizeY/imageHeight);
		}

		/// <summary>
		/// Gets the location of content of the given size aligned within the rectangle.
		/// </summary>
		public static TelvarenVector2F GetContentLocation(TelvarenAlignment alignment,
			TelvarenRectangleF rect, TelvarenVector2F contentSize, int border = 0)
		{
			TelvarenVector2F location = new TelvarenVector2F();

			// Horizontal and vertical placement are chosen independently from the alignment's
			// column and row. border insets only edge-aligned placements, and the content size is
			// truncated to whole pixels. Example: rect X 10, width 100, content width 30.7 and
			// border 2 give 10+100-30-2 = 78 for Right and 10+(100-30)/2 = 45 when centred.
			switch (alignment)
			{
			case TelvarenAlignment.TopLeft:
			case TelvarenAlignment.Left:
			case TelvarenAlignment.BottomLeft:
				location.X = rect.X + border;
				break;
			case TelvarenAlignment.TopRight:
			case TelvarenAlignment.Right:
			case TelvarenAlignment.BottomRight:
				location.X = rect.X + rect.SizeX - (int)contentSize.X - border;
				break;
			default:
				location.X = rect.X + (rect.SizeX - (int)contentSize.X)/2.0f;
				break;
			}

			switch (alignment)
			{
			case TelvarenAlignment.TopLeft:
			case TelvarenAlignment.Top:
			case TelvarenAlignment.TopRight:
				location.Y = rect.Y + border;
				break;
			case TelvarenAlignment.BottomLeft:
			case TelvarenAlignment.Bottom:
			case TelvarenAlignment.BottomRight:
				location.Y = rect.Y + rect.SizeY - (int)contentSize.Y - border;
				break;
			default:
				location.Y = rect.Y + (rect.SizeY - (int)contentSize.Y)/2.0f;
				break;
			}

			return location;
		}
		#endregion

		#region GetFormat Implementation

		/// <summary>
		/// Gets a TelvarenStringFormat corresponding to the specified TelvarenAlignment.
		/// </summary>
		/// <param name="align">The TelvarenAlignment option.</param>
		/// <returns>A string format corresponding to the TelvarenAlignment.</returns>
		public static TelvarenStringFormat GetFormat(TelvarenAlignment align)
		{
			// Splits the combined alignment into its horizontal and vertical parts; the format
			// flags are zero.
			return new TelvarenStringFormat(TelvarenConvert.ToTelvarenHorizontalAlignment(align),
				TelvarenConvert.ToTelvarenVerticalAlignment(align), 0);
		}

		#endregion

		#region 3D Draw Functions

		// Holds a bitmap of the rounded corners and edge details, the horizontal
		// and vertical edge strips built from it, and the transparent color used
		// as the background of that bitmap.

		internal struct TelvarenEdgeSpec
		{
			/// <summary>
			/// Lighting settings the images were rendered with; together with CornerRadius and
			/// EdgeThickness they form the cache key.
			/// </summary>
			public TelvarenSurface3D Shape;
			public int CornerRadius;
			public int EdgeThickness;
			/// <summary>
			/// Square bitmap holding the four corners, with a 2-pixel gap between them on each
			/// axis; null when radius and edge are both zero.
			/// </summary>
			public ITelvarenImage RenderedImage;
			/// <summary>
			/// Strip 200 pixels wide whose upper half repeats the top edge and lower half the
			/// bottom edge, each stretched from a one-pixel-wide column of RenderedImage.
			/// </summary>
			public ITelvarenImage HorizontalEdgeImage;
			/// <summary>
			/// Strip 200 pixels tall whose left half repeats the left edge and right half the right
			/// edge, each stretched from a one-pixel-tall row.
			/// </summary>
			public ITelvarenImage VerticalEdgeImage;
			/// <summary>
			/// Key colour filling RenderedImage wherever nothing was drawn; it is treated as
			/// transparent when corners are blitted.
			/// </summary>
			public TelvarenColor TransparentColor;
		}

		// Gets the cached edge specification for the shape, corner radius and
		// edge thickness, rendering and caching a new one when none exists.

		private static TelvarenEdgeSpec Get3DEdge(
			  TelvarenSurface3D shape, int radius, int edge)
		{
			// Linear search under a lock on the list. Shapes compare by their lighting settings,
			// not by identity, so separately built shapes with equal settings share one entry.
			lock ( __edgeCache )
			{
				foreach (TelvarenEdgeSpec es1 in __edgeCache)
				{
					if (es1.CornerRadius == radius   &&
						es1.EdgeThickness == edge &&
						es1.Shape == shape)
					{
						return es1;
					}
				}

				TelvarenEdgeSpec es2 = new TelvarenEdgeSpec();
				es2.Shape         = shape;
				es2.CornerRadius     = radius;
				es2.EdgeThickness = edge;

				// for rendering, we want the later drawn edges to always paint in the
				// correct final order, regardless of whether the switch the endpoints
				// is order radius vs edge, or edge vs radius.
				int sizeMax = Math.Max(radius, edge);

				// The image side is twice (sizeMax+1): two corner cells of sizeMax plus a 2-pixel
				// gap. Example: radius 6 and edge 3 give sizeMax 6 and size 14, with corners at
				// 0..5 and 8..13 on each axis; gap columns 6..7 hold the top and bottom edge
				// samples, in rows 0..2 and 11..13.
				int size = (sizeMax +1) << 1;
				TelvarenRectangle generic = new TelvarenRectangle(0, 0, size, size);

				if (sizeMax > 0)
				{
					es2.RenderedImage = new TelvarenImage(generic,
										TelvarenCoordinateOrientation.Normal,
										TelvarenImage.CreateBuffer(generic.Size, TelvarenPixelFormat.Device),
										generic);

					// Pick a transparent color that differs from the dominant
					// channel of the shape color
					int r = shape.Color.R;
					int g = shape.Color.G;
					int b = shape.Color.B;
					// The key colour avoids the shape's dominant channel: a shape that is mostly
					// red gets cyan, one that is mostly green gets magenta, and any other gets
					// yellow.
					if (r >= g && r >= b)
						es2.TransparentColor = TelvarenColors.Cyan;
					else if (g >= b)
						es2.TransparentColor = TelvarenColors.Magenta;
					else
						es2.TransparentColor = TelvarenColors.Yellow;

					using (ITelvarenSurface surface = CreateSurface(es2.RenderedImage))
					{
						using (ITelvarenBrush transparentBrush = TelvarenBrush.Get(es2.TransparentColor))
						{
							surface.FillRectangle(transparentBrush, generic);
						}

						TelvarenRectangleF truncated = new TelvarenRectangleF(
							0, 0, sizeMax, sizeMax);
						// Corner cells are drawn in the order top-left, top-right, bottom-right,
						// bottom-left, each with the outward direction of its corner.
						Draw3DRoundCorner(surface, shape, truncated, -1, -1, edge);
						truncated.X = sizeMax+2;
						Draw3DRoundCorner(surface, shape, truncated,  1, -1, edge);
						truncated.Y = sizeMax+2;
						Draw3DRoundCorner(surface, shape, truncated,  1,  1, edge);
						truncated.X = 0;
						Draw3DRoundCorner(surface, shape, truncated, -1,  1, edge);

						// Edge samples fill the 2-pixel gap: top and bottom runs edge pixels deep,
						// and left and right runs edge pixels wide, each with its outward normal.
						Draw3DRoundEdge(surface, shape, new TelvarenRectangle(
									   sizeMax, 0, 2, edge), 0, -1);
						Draw3DRoundEdge(surface, shape, new TelvarenRectangle(
									   sizeMax, size-edge,  2, edge), 0, 1);
						Draw3DRoundEdge(surface, shape, new TelvarenRectangle(
									   0, sizeMax,  edge, 2), -1, 0);
						Draw3DRoundEdge(surface, shape, new TelvarenRectangle(
									   size-edge, sizeMax,  edge, 2),  1, 0);
					}

					// The rendered bitmap is replaced by a device-format copy when GetDeviceImage
					// returns a different image, and the original is disposed only in that case.
					ITelvarenImage deviceImage = TelvarenImage.GetDeviceImage(
							es2.RenderedImage, true, TelvarenPixelFormat.Device);

					if (deviceImage != es2.RenderedImage)
						es2.RenderedImage.Dispose();
					es2.RenderedImage = deviceImage;

					// now build the horizontal edge strip (upper half, lower half)
					TelvarenRectangle bigHEdge = new TelvarenRectangle(0, 0, 200, 2*edge);
					// Stretching a single column across 200 pixels makes a uniform horizontal
					// band, which TileImage later repeats along edges of any length.
					es2.HorizontalEdgeImage = new TelvarenImage(bigHEdge,
							TelvarenCoordinateOrientation.Normal,
							TelvarenImage.CreateBuffer(bigHEdge.Size), bigHEdge);

					using (ITelvarenSurface surface = CreateSurface(
								es2.HorizontalEdgeImage))
					{
						surface.DrawImage(es2.RenderedImage,
							new TelvarenRectangleF(0, 0, 200, edge),
							new TelvarenRectangleF(sizeMax, 0, 1, edge));

						surface.DrawImage(es2.RenderedImage,
							new TelvarenRectangleF(0, edge, 200, edge),
							new TelvarenRectangleF(sizeMax, size-edge, 1, edge));
					}

					// now build the vertical edge strip (left half, right half)
					TelvarenRectangle bigVEdge = new TelvarenRectangle(0, 0, 2*edge, 200);
					es2.VerticalEdgeImage = new TelvarenImage(bigVEdge,
							TelvarenCoordinateOrientation.Normal,
							TelvarenImage.CreateBuffer(bigVEdge.Size), bigVEdge);

					using (ITelvarenSurface surface = CreateSurface(
								es2.VerticalEdgeImage))
					{
						surface.DrawImage(es2.RenderedImage,
							new TelvarenRectangleF(0, 0, edge, 200),
							new TelvarenRectangleF(0, sizeMax, edge, 1));

						surface.DrawImage(es2.RenderedImage,
							new TelvarenRectangleF(edge, 0, edge, 200),
							new TelvarenRectangleF(size-edge, sizeMax, edge, 1));
					}
				}
				else /* sizeMax is 0, there are no drawn corners... */
				{
					// With nothing to draw, the spec keeps a null image, which every caller here
					// treats as a request for a flat fill; it is still cached so the same request
					// finds it next time.
					es2.TransparentColor = TelvarenColors.Empty;
					es2.RenderedImage = null;
				}

				__edgeCache.Add(es2);
				// Called once for each new entry added to the cache.
				TelvarenNativeMethods.OnEdgeBitmapCached();

				return es2;
			}
		}

		/// <summary>
		/// This doesn't take into account the bitmap coordinates where there could
		/// be artifacts (not that the 3dsurface is doing that so elegantly either)
		/// </summary>
		/// <param name="surface">Surface to draw to.</param>
		/// <param name="rect">Rectangle to draw within.</param>
		/// <param name="es">Edge specification (specifies how to draw the edges).</param>
		/// <param name="edge">Width of edge.</param>
		private static void Draw3DRoundedBorder(ITelvarenSurface surface,
			TelvarenRectangleF rect, TelvarenEdgeSpec es, int edge)
		{
			if (es.RenderedImage == null || (edge <= 0))
				return;

			// Width of slice (corner, which is always a square).
			int cornerRadius = ((int)es.RenderedImage.Bounds.SizeX-2)/2;
			if (edge > cornerRadius)
				edge = cornerRadius;

			// draw the 4 arc corners

			TelvarenRectangleF source = new TelvarenRectangleF(0, 0,
				cornerRadius, cornerRadius);
			// Corner cells are blitted with the key colour transparent, in the order top-left,
			// top-right, bottom-right, bottom-left. The source cell moves by sizeMax+2 to skip the
			// gap.
			TelvarenRectangleF dest = new TelvarenRectangleF(rect.X, rect.Y,
				cornerRadius, cornerRadius);
			surface.DrawImageTransparent(es.RenderedImage, dest, source,
				es.TransparentColor);

			source.X = cornerRadius+2;
			dest.X = rect.LastX - cornerRadius;
			surface.DrawImageTransparent(es.RenderedImage, dest, source,
				es.TransparentColor);

			source.Y = cornerRadius+2;
			dest.Y = rect.LastY-cornerRadius;
			surface.DrawImageTransparent(es.RenderedImage, dest, source,
				es.TransparentColor);

			source.X = 0;
			dest.X = rect.X;
			surface.DrawImageTransparent(es.RenderedImage, dest, source,
				es.TransparentColor);

			// Straight edges fill only the span between corners, so a rectangle no longer than two
			// corners gets no straight edge on that axis. Top and bottom take the first and last
			// edge rows of the horizontal strip.
			dest.SizeX = rect.SizeX - (cornerRadius<<1);
			if (dest.SizeX > 0)
			{
			    // Create upper edge rect.
			    source = es.HorizontalEdgeImage.Bounds;
			    source.SizeY = edge;
			    dest.X = rect.X + cornerRadius;
			    dest.Y = rect.Y;
			    dest.SizeY = edge;

			    // draw the horizontal upper edge area
			    TileImage(surface, es.HorizontalEdgeImage, dest, source, dest.Location);

			    // Create bottom edge rect.
			    source.Y = es.HorizontalEdgeImage.Bounds.LastY - edge;

			    // Assign coordinates of lower rect.
			    dest.Y = rect.LastY - edge;

			    // draw the horizontal lower edge area
			    TileImage(surface, es.HorizontalEdgeImage, dest, source, dest.Location);
			}

			// Adjust height to fit between two corners
			dest.SizeY = rect.SizeY - (cornerRadius<<1);
			// Left and right sides tile the first and last edge columns of the vertical strip,
			// between the corners.
			if (dest.SizeY > 0)
			{
				// Create left edge rect.
				source = es.VerticalEdgeImage.Bounds;
				source.SizeX = edge;

				dest.X = rect.X;
				dest.Y = rect.Y + cornerRadius;
				dest.SizeX = edge;

				// draw the vertical left edge area
				TileImage(surface, es.VerticalEdgeImage, dest, source, dest.Location);

				source.X = es.VerticalEdgeImage.Bounds.LastX - edge;
				dest.X = rect.LastX - edge;

				// draw the vertical right edge area
				TileImage(surface, es.VerticalEdgeImage, dest, source, dest.Location);
			}
		}

		/// <summary>
		/// Draws an edge that meets the 3D drawing edge specification.
		/// </summary>
		/// <param name="surface">Surface to draw to.</param>
		/// <param name="shape">3D appearance configuration.</param>
		/// <param name="rect">Area in which to do 3D drawing.</param>
		/// <param name="dx">X component of normal vector for the edge.</param>
		/// <param name="dy">Y component of normal vector for the edge.</param>
		internal static void Draw3DMiterEdge(ITelvarenSurface surface,
			TelvarenSurface3D shape, TelvarenRectangleF rect, int dx, int dy)
		{
			bool inset    = shape.Inset;
			bool outline  = shape.Lined;
			int  rectx    = (int)rect.X;
			int  rectMaxX = (int)(rect.LastX-1);
			int  recty    = (int)rect.Y;
			int  rectMaxY = (int)(rect.LastY-1);

			// taper the line to a 0 length in the really big dimension...

			int len = dx == 0? rectMaxY-recty+1: rectMaxX-rectx+1;
			// len is the band depth (height for a horizontal edge, width for a vertical one). One
			// line is drawn per pixel of depth, starting on the inner side and moving outward.
			int tail = len-1;

			TelvarenScaledIntVector3D normal = new TelvarenScaledIntVector3D(dx, dy, 1);
			TelvarenColor c = shape.ShadowColorAt(normal);
			TelvarenColor l = c;
			ITelvarenPen pen = TelvarenPen.Get(l);

			// The innermost line starts inset by tail, and xtail or ytail make it 2*tail pixels
			// shorter than the rect. Each step moves one pixel outward, shifts the start back by
			// one and lengthens the line by two, so the band's ends form 45-degree miters.
			// Example: a depth of 4 gives tail 3, and the outermost line is 6 pixels longer than
			// the innermost.
			int epx = (dx < 0? rectMaxX: (dx > 0? rectx: rectx+tail));
			int epy = (dy < 0? rectMaxY: (dy > 0? recty: recty+tail));

			int saved_x  = epx;
			int saved_y = epy;

			int xtail = dx == 0? rectMaxX-rectx-2*tail: 0;
			int ytail = dy == 0? rectMaxY-recty-2*tail: 0;

			TelvarenScaledInt dxd = dx;
			TelvarenScaledInt dyd = dy;
			// offset is the divisor that makes the normal's tilt ramp from 0 on the inner line to
			// the full dx or dy on the outer one; a depth of 1 uses 1 so the divisor is never
			// zero.
			TelvarenScaledInt offset = len <= 1? 1: tail;

			for (int i = 0; i < len; i++)
			{
				if (dx != 0)
				{
					// Inset subtracts the direction, flipping the slope so the tilt runs from -dx
					// at the inner line to 0 at the outer line.
					normal.X = (epx-saved_x)/offset;
					if (inset)
						normal.X -= dxd;
				}
				else
				{
					normal.Y = (epy-saved_y)/offset;
					if (inset)
						normal.Y -= dyd;
				}

				// With outlining on, the outermost line (i = tail) uses the edge's shadow colour.
				// The pen is replaced only when the colour changes from one line to the next.
				TelvarenColor nc = outline && (i>=tail)? c: shape.ColorAt(normal);
				if (nc != l)
				{
					pen.Dispose();
					pen = TelvarenPen.Get(l = nc);
				}

				surface.DrawLine(pen, new TelvarenLineSegment(epx, epy, epx+xtail, epy+ytail));

				if (dx == 0)
				{
					--epx;
					epy += dy;
					xtail += 2;
				}
				else // dy == 0
				{
					--epy;
					epx += dx;
					ytail += 2;
				}
			}
			pen.Dispose();
		}

		/// <summary>
		/// Draws a corner that meets the 3D drawing edge specification.
		/// </summary>
		/// <param name="surface">Surface to draw to.</param>
		/// <param name="shape">3D appearance configuration.</param>
		/// <param name="rect">Area in which to do 3D drawing.</param>
		/// <param name="dx">X component of normal vector for the corner.</param>
		/// <param name="dy">Y component of normal vector for the corner.</param>
		/// <param name="edge">Thickness of the edge.</param>
		internal static void Draw3DRoundCorner(ITelvarenSurface surface,
			TelvarenSurface3D shape, TelvarenRectangleF rect, int dx, int dy, int edge)
		{
			bool inset   = shape.Inset;
			bool outline = shape.Lined;

			int rectx    = (int)rect.X;
			int rectMaxX = (int)rect.LastX;
			int recty    = (int)rect.Y;
			int rectMaxY = (int)rect.LastY;

			int len = dx == 0? rectMaxY-recty: rectMaxX-rectx;
			// fail out early for 1-pixel or less renderings
			if (len <= 0)
				return;

			// dsx, dsy is the cell's inner corner, the one nearest the centre of the rounded
			// rectangle; pixels are placed h and horiz steps away from it in the outward
			// directions.
			int dsx = dx < 0? rectMaxX-1: rectx;
			int dsy = dy < 0? rectMaxY-1: recty;

			TelvarenScaledIntVector3D normal = new TelvarenScaledIntVector3D(0, 0, 1);
			TelvarenScaledIntVector3D cnormal = normal;

			TelvarenScaledInt dxd = dx;
			TelvarenScaledInt dyd = dy;
			int last = len > 1? len-1: 1;
			TelvarenScaledInt offset = last;
			int edged = len-edge;
			TelvarenScaledInt diag_turf = edged;

			TelvarenScaledInt area_good = offset/(edge > 1? edge-1: 1);
			TelvarenScaledInt sqrt = 0;
			TelvarenScaledInt dist = 0;

			int col = 0;
			int pix = 0;
			int inner = edged > 1? edged-1: 0;
			// Squared-distance bounds of the ring: pixels with h^2 + horiz^2 below miss lie inside
			// the inner radius and are skipped, pixels up to outer = last^2 + last + 1 are drawn,
			// and those at or beyond diag = last*(last-1) form the outline band. Example: len 6
			// and edge 3 give last 5, inner 2, miss 2, diag 20 and outer 31.
			int miss = inner*(inner-1);
			int diag = last*(last-1);
			int outer = diag + 2*last + 1;

			for (int h = 0; h < len; h++)
			{
				normal.Y = h*dy/offset;
				cnormal.Y = normal.Y;
				// col tracks h^2 + horiz^2 without multiplying, because each step adds 2*horiz+1 =
				// (horiz+1)^2 - horiz^2.
				col = h*h;
				pix = dsy + h*dy;

				// compute the horizontal run (where it is in the arc)
				int horiz = 0;
				while (horiz < len && col < miss)
				{
					col += (horiz<<1)+1;
					++horiz;
				}

				// Inset corners scale the radial normal by area_good*(1 - offset/dist), which
				// tilts it inward over the inner part of the ring. At or beyond the outer radius
				// the tilt is zero (dist stays 0), and the exact centre pixel gets a fixed
				// half-unit tilt against the outward direction.
				if (inset)
				{
					for (; horiz < len && col <= outer; col += (horiz<<1)+1, ++horiz)
					{
						// compute surface bump
						normal.X = horiz*dx/offset;

						if (col == 0)
						{
							cnormal.X = -dxd/2;
							cnormal.Y = -dyd/2;
						}
						else
						{
							// The previous pixel's root is the starting guess for FindSqrt;
							// neighbouring distances differ little, so the Newton iteration stays
							// short.
							sqrt = new TelvarenScaledInt(col).FindSqrt(sqrt);
							sqrt = sqrt < offset? area_good*
							       (1-offset/sqrt): dist;

							cnormal.X = normal.X*sqrt;
							cnormal.Y = normal.Y*sqrt;
						}
						TelvarenColor adjust = outline && col >= diag? shape.ShadowColorAt(cnormal): shape.ColorAt(cnormal);
						surface.SetPixel(adjust, dsx+horiz*dx, pix);
					}
				}
				else if (edge == len) /* OUTSET, edge spans the whole corner */
				{
					// When the edge spans the whole corner, the radial direction itself is the
					// normal, which gives a full dome.
					for (;horiz < len && col <= outer; col += (horiz<<1)+1, ++horiz)
					{
						normal.X = horiz*dx/offset;
						TelvarenColor adjust = outline && col >= diag? shape.ShadowColorAt(normal): shape.ColorAt(normal);
						surface.SetPixel(adjust, dsx+horiz*dx, pix);
					}
				}
				else /* OUTSET */
				{
					// the "catchup loop", which forces the ends to
					// match up to max bulge.
					for (; horiz < len && col <= outer; col += (horiz<<1)+1, ++horiz)
					{
						// Otherwise the tilt is scaled by area_good*(1 - diag_turf/dist), where
						// diag_turf = len - edge takes the place of offset. Pixels at or past the
						// outer radius, or at distance zero, get no tilt.
						normal.X = horiz*dx/offset;

						sqrt = new TelvarenScaledInt(col).FindSqrt(sqrt);
						sqrt = sqrt > 0 && sqrt < offset?
							area_good*(1-diag_turf/sqrt): dist;

						cnormal.X = normal.X*sqrt;
						cnormal.Y = normal.Y*sqrt;

						TelvarenColor adjust = outline && col >= diag? shape.ShadowColorAt(cnormal): shape.ColorAt(cnormal);
						surface.SetPixel(adjust, dsx+horiz*dx, pix);
					}
				}
			}
		}

		/// <summary>
		/// Draws a round edge that meets the 3D drawing edge specification.
		/// </summary>
		/// <param name="surface">Surface to draw to.</param>
		/// <param name="shape">Drawing behavior we are describing.</param>
		/// <param name="rect">Area of bitmap in which to place the edge.</param>
		/// <param name="dx">X component of normal vector for the edge.</param>
		/// <param name="dy">Y component of normal vector for the edge.</param>
		internal static void Draw3DRoundEdge(ITelvarenSurface surface,
			TelvarenSurface3D shape, TelvarenRectangle rect, int dx, int dy)
		{
			bool inset   = shape.Inset;
			bool outline = shape.Lined;

			int rectx    = rect.X;
			int rectMaxX = rect.LastX;
			int recty    = rect.Y;
			int rectMaxY = rect.LastY;

			// Exactly one of dx and dy must be non-zero; diagonal or zero directions draw nothing.
			if (!((dx == 0) ^ (dy == 0)))
				return;

			int len = dx == 0? rectMaxY-recty: rectMaxX-rectx;
			if (len <= 0)
				return;

			TelvarenScaledIntVector3D normal = new TelvarenScaledIntVector3D(dx, dy, 1);

			// Drawing starts on the side of the rect away from the edge direction and steps
			// outward by dx or dy.
			int dsx = dx < 0? rectMaxX-1: rectx;
			int dsy = dy < 0? rectMaxY-1: recty;

			int epx = dsx; // ends.
			int epy = dsy;
			// saved_x and saved_y hold the run length across the edge. A vertical-stepping edge
			// (dy set) paints a horizontal run the width of the rect at each step; otherwise each
			// step paints a vertical run the height of the rect.
			int saved_x  = dx != 0 ? 0 : rectMaxX-rectx;
			int saved_y = dy != 0 ? 0 : rectMaxY-recty;

			TelvarenScaledInt dxd = dx;
			TelvarenScaledInt dyd = dy;
			TelvarenScaledInt offset = len > 1? len-1: 1;

			for (int h = 0; h < len; h++)
			{
				if (dx != 0)
				{
					// The tilt ramps from 0 at the first run to the full direction at the last,
					// h*dx/(len-1). Inset subtracts the direction so the tilt runs from -dx to 0
					// instead, and with outlining on the final run takes the shadow colour.
					normal.X = (dsx-epx)/offset;
					if (inset)
						normal.X -= dxd;
				}
				else
				{
					normal.Y = (dsy-epy)/offset;
					if (inset)
						normal.Y -= dyd;
				}

				TelvarenColor adjust = outline && h >= len-1? shape.ShadowColorAt(normal): shape.ColorAt(normal);
				TelvarenVector2F pnt = new TelvarenVector2F(dsx, dsy);
				if (saved_x == 0)
				{
					for (int l = Math.Abs(saved_y); l-- > 0; pnt.Y++)
						surface.SetPixel(adjust, pnt);
				}
				else
				{
					for (int l = Math.Abs(saved_x); l-- > 0; pnt.X++)
						surface.SetPixel(adjust, pnt);
				}
				dsx += dx;
				dsy += dy;
			}
		}
		#endregion // end the 3d draw methods

		#region TelvarenScaledInt (helper struct for 3D calculations)

		// Fixed-scaled class, semi-opaquely handles 8-bit scaling which is is
		// just about all we'll ever need, preserves MSB usage.

		internal struct TelvarenScaledInt
		{
			// number of bits resident after the "decimal" point.
			private const int _FIXED_BITS = 8;
			private const int _ONE        = 0x100; // 256
			private const int _HALF       = 0x80;

			/// <summary>
			/// Holds the value times 256; for example, 1.5 is stored as 384 and -0.25 as -64.
			/// </summary>
			private int _value;

			public TelvarenScaledInt(int n)
			{
				// An integer n becomes n*256, which stays within int range only for magnitudes
				// below 2^23.
				_value = n<<_FIXED_BITS;
			}

			public TelvarenScaledInt(TelvarenScaledInt si)
			{
				_value = si._value;
			}

			public TelvarenScaledInt(double f)
			{
				// Doubles are truncated to the nearest 1/256 toward zero; for example, 0.4 becomes
				// 102 (about 0.398).
				_value = (int)(f*_ONE);
			}

			public static implicit operator TelvarenScaledInt(int n)
			{
				return new TelvarenScaledInt(n);
			}

			public static implicit operator TelvarenScaledInt(double f)
			{
				return new TelvarenScaledInt(f);
			}

			public static implicit operator int(TelvarenScaledInt si)
			{
				// Conversion to int rounds half away from zero: 1.5 gives 2, -1.5 gives -2 and 1.4
				// gives 1.
				return ScaleDown(si._value);
			}

			public static implicit operator double(TelvarenScaledInt si)
			{
				return si._value*1.0/_ONE;
			}

			public static TelvarenScaledInt operator -(TelvarenScaledInt si)
			{
				TelvarenScaledInt saved;
				saved._value = -si._value;
				return saved;
			}

			public static bool operator ==(TelvarenScaledInt first, TelvarenScaledInt second)
			{
				return first._value == second._value;
			}

			public override bool Equals(object obj)
			{
				return obj is TelvarenScaledInt && this == (TelvarenScaledInt)obj;
			}

			public static bool operator !=(TelvarenScaledInt first, TelvarenScaledInt second)
			{
				return !(first == second);
			}

			public static bool operator >(
				TelvarenScaledInt first, TelvarenScaledInt second)
			{
				return first._value > second._value;
			}

			public static bool operator <(
				TelvarenScaledInt first, TelvarenScaledInt second)
			{
				return first._value < second._value;
			}

			public static bool operator >=(TelvarenScaledInt first,
				TelvarenScaledInt second)
			{
				return first._value >= second._value;
			}

			public static bool operator <=(TelvarenScaledInt first,
				TelvarenScaledInt second)
			{
				return first._value <= second._value;
			}

			public static TelvarenScaledInt operator +(
				   TelvarenScaledInt first, TelvarenScaledInt second)
			{
				TelvarenScaledInt saved;
				saved._value = first._value+second._value;
				return saved;
			}

			public static TelvarenScaledInt operator -(
				   TelvarenScaledInt first, TelvarenScaledInt second)
			{
				TelvarenScaledInt saved;
				saved._value = first._value-second._value;
				return saved;
			}

			public static TelvarenScaledInt operator *(
				   TelvarenScaledInt first, TelvarenScaledInt second)
			{
				TelvarenScaledInt saved = 0;
				// Raw values below 0x7FFF in magnitude (just under 128.0) can be multiplied in
				// int; larger values go through long. Either way the product carries 16 fractional
				// bits, and ScaleDown rounds it back to 8. Example: 1.5*2.0 is 384*512 = 196608,
				// and (196608+128)>>8 = 768 = 3.0.
				if (first._value < 0x7FFF &&  first._value > -0x7FFF
				    &&  second._value < 0x7FFF && second._value > -0x7FFF)
				{
					saved._value = ScaleDown(first._value*second._value);
				}
				else
				{
					long bigger = (long)first._value * (long)second._value;
					if (bigger > 0x7FFFFFFF || bigger < -0x80000000L)
						saved._value = ScaleDown(bigger);
					else
						saved._value = ScaleDown((int)bigger);
				}
				return saved;
			}

			public static TelvarenScaledInt operator /(
				   TelvarenScaledInt first, TelvarenScaledInt second)
			{
				TelvarenScaledInt saved;
				int fvalue = first._value;
				// When the dividend fits, it is shifted up 8 bits before dividing, keeping full
				// precision. Larger dividends shift up 4 bits and the result is shifted by the
				// other 4, while the largest are divided unshifted, which leaves only whole-number
				// precision. Example: 3.0/2.0 is (768<<8)/512 with rounding, giving 384 = 1.5.
				if (fvalue < 0x7FFFFF && fvalue > -0x7FFFFF)
				{
					saved._value = ScaleDown(fvalue<<_FIXED_BITS,
					                         second._value);
				}
				else if (fvalue < 0x1FFFFFFF && fvalue > -0x1FFFFFFF)
				{
					saved._value = ScaleDown(fvalue<<4, second._value)<<4;
				}
				else
				{
					saved._value = ScaleDown(
					        fvalue, second._value)<<_FIXED_BITS;
				}
				return saved;
			}

			public TelvarenScaledInt Sqrt
			{
				get
				{
					// A negative hint makes FindSqrt compute its own starting guess.
					return FindSqrt((TelvarenScaledInt)(-1));
				}
			}

			[global::CoverageExclude]
			public override int GetHashCode()
			{
				return this._value;
			}

			// Newton-Raphson style iteration. A hint of -1 will start from
			// scratch.
			public TelvarenScaledInt FindSqrt(TelvarenScaledInt hint)
			{
				TelvarenScaledInt saved;
				saved = 0;
				// Zero or negative inputs give 0. The raw value is shifted up by 8, so the integer
				// root comes out already scaled: sqrt(v*256*256) = sqrt(v)*256. Example: 4.0 is
				// stored as 1024, n is 262144, and the root is 512 = 2.0.
				if (this._value <= 0)
					return saved;

				long n = (long)_value<<_FIXED_BITS;
				long guess = hint._value;
				// Without a positive hint the starting guess is (n - 65536)>>11, replaced by 256
				// (1.0) if that is not positive. Newton steps g += (n - g^2)/(2g) then repeat
				// until g stops changing.
				if (hint._value <= 0)
					guess = (n-0x10000)>>11;

				if (guess <= 0)
					guess  = 256;

				long guess2;
				do
				{
					guess2 = guess;
					guess +=  (n-guess*guess)/(2*guess);
				}
				while (guess != guess2);

				// The final check rounds to the nearest value: it steps down one when (g - 1/2)^2
				// exceeds n.
				if (2L*(guess*guess-n) > 2*guess-1)
					--guess;

				saved._value  = (int)guess;
				return saved;
			}

			public override string ToString()
			{
				return (_value*1.0/_ONE).ToString("G");
			}

			#region Private

			private static int ScaleDown(int oversizeVal)
			{
				// Adds half of 256, with the value's sign, before the arithmetic shift, so results
				// round half away from zero.
				return (oversizeVal+(oversizeVal<0? -_HALF: _HALF))>>_FIXED_BITS;
			}

			private static int ScaleDown(long oversizeVal)
			{
				return (int)((oversizeVal+
				              (oversizeVal<0? -_HALF: _HALF))>>_FIXED_BITS);
			}

			/// <summary>
			/// Rounded integer division: half the divisor is added with the sign that moves the
			/// quotient away from zero, then the division truncates. Example: 7/2 gives (7+1)/2 = 4
			/// and -7/2 gives (-7-1)/2 = -4. A zero divisor throws DivideByZeroException.
			/// </summary>
			private static int ScaleDown(int oversizeVal, int factor)
			{
				if (factor == 0)
				{
					throw new DivideByZeroException();
				}

				int result = oversizeVal;
				int half = factor/2;

				if (factor > 0)
				{
					result += (result>=0? half: -half);
				}
				else
				{
					result += (result<=0? half: -half);
				}

				result /= factor;
				return result;
			}
			#endregion
		} // end TelvarenScaledInt
		#endregion

		#region TelvarenScaledIntVector3D (helper struct for 3D calculations)

		// Designed to work with TelvarenScaledInt.
		// Also overloaded to work with double, int as well for convenience.

		internal struct TelvarenScaledIntVector3D
		{
			/// <summary>
			/// Each component is a fixed-point value with eight fractional bits, and the int and
			/// double constructors convert through the implicit operators.
			/// </summary>
			public TelvarenScaledInt X;
			public TelvarenScaledInt Y;
			public TelvarenScaledInt Z;

			public TelvarenScaledIntVector3D(int x, int y, int z)
			{
				X = x;
				Y = y;
				Z = z;
			}

			public TelvarenScaledIntVector3D(double x, double y, double z)
			{
				X = x;
				Y = y;
				Z = z;
			}

			public TelvarenScaledIntVector3D(TelvarenScaledIntVector3D si)
			{
				X = si.X;
				Y = si.Y;
				Z = si.Z;
			}

			public static TelvarenScaledIntVector3D
			operator +(TelvarenScaledIntVector3D first, TelvarenScaledIntVector3D second)
			{
				return new TelvarenScaledIntVector3D(
					first.X  + second.X, first.Y  + second.Y, first.Z  + second.Z);
			}
			public static TelvarenScaledIntVector3D
			operator -(TelvarenScaledIntVector3D first, TelvarenScaledIntVector3D second)
			{
				return new TelvarenScaledIntVector3D(
					first.X  - second.X, first.Y  - second.Y, first.Z  - second.Z);
			}

			public static bool
			operator ==(TelvarenScaledIntVector3D first, TelvarenScaledIntVector3D second)
			{
				return first.X == second.X &&
				       first.Y == second.Y &&
				       first.Z == second.Z;
			}

			public static bool
			operator !=(TelvarenScaledIntVector3D first, TelvarenScaledIntVector3D second)
			{
				return !(first == second);
			}

			public bool IsEmpty
			{
				get
				{
					return (X == 0) && (Y == 0) && (Z == 0);
				}
			}

			public TelvarenScaledInt Magnitude
			{
				get
				{
					// The length is the root of the vector dotted with itself. Example: (-4,-3,6)
					// has a dot product of 61 and a magnitude of about 7.81.
					return (this*this).Sqrt;
				}

				set
				{
					// Setting Magnitude rescales each component by value/len, keeping the
					// direction; a zero vector is left unchanged.
					TelvarenScaledInt len = Magnitude;
					if (len > 0)
					{
						X = X*value/len;
						Y = Y*value/len;
						Z = Z*value/len;
					}
				}
			}

			public override bool Equals(object obj)
			{
				return obj is TelvarenScaledIntVector3D
				       && this == (TelvarenScaledIntVector3D)obj;
			}

			[global::CoverageExclude]
			public override int GetHashCode()
			{
				return X.GetHashCode()^Y.GetHashCode()^Z.GetHashCode();
			}

			// Display only.
			public override string ToString()
			{
				return string.Format("{{ {0},{1},{2} }}", X, Y, Z);
			}

			// This is the scalar DOT product, not the Cross product!
			public static TelvarenScaledInt
			operator *(TelvarenScaledIntVector3D first, TelvarenScaledIntVector3D second)
			{
				// Each product is rounded to eight fractional bits on its own before the three are
				// summed.
				return first.X*second.X + first.Y*second.Y + first.Z*second.Z;
			}

			// Normalize.   Scales a vector to unit size, still
			// retaining directionality.
			public void
			Normalize()
			{
				// Dividing by the length gives a unit vector; the default light (-4,-3,6) becomes
				// about (-0.51, -0.38, 0.77). A zero vector stays zero.
				TelvarenScaledInt l = Magnitude;

				if (l > 0)
				{
					X /= l;
					Y /= l;
					Z /= l;
				}
			}
		} // end TelvarenScaledIntVector3D (helper struct for 3D calculations)
		#endregion

		#region TelvarenSurface3D (helper class for 3D calculations)

		// generic Surface3D class: Defines how a surface is going to
		// appear if it is a lit 3D surface.
		internal class TelvarenSurface3D
		{
			private bool _bInset;
			/// <summary>
			/// The default light comes from the upper left and toward the viewer; the constructor
			/// normalizes it.
			/// </summary>
			private TelvarenScaledIntVector3D _lightSource
			    = new TelvarenScaledIntVector3D(-4, -3, 6);
			private int _shine            = 2;
			private TelvarenScaledInt _ambience    = 0.4;
			private TelvarenScaledInt _brightness = 1;
			private TelvarenColor _color     = TelvarenColors.LightGray;
			private bool _bLined          = true;
			private bool _bAutoBright     = true;
			/// <summary>
			/// Derived by SetupGain from the other settings, and left out of equality and hashing.
			/// </summary>
			private TelvarenScaledInt _gain       = 1;
			private readonly TelvarenScaledInt _zero    = 0;

			public TelvarenSurface3D()
			{
				// Normalizing first matters because SetupGain measures face-on brightness against
				// this light vector.
				_lightSource.Normalize();
				SetupGain();
			}

			public static bool
			operator ==(TelvarenSurface3D first, TelvarenSurface3D second)
			{
				if ((object)first == null)
					return (object)second == null;

				if ((object)second == null)
					return false;

				// Equality compares every setting except _gain, which follows from the others;
				// Get3DEdge relies on this to find cached edges for shapes with equal settings.
				if ((first._lightSource == second._lightSource) &&
					(first._shine       == second._shine)       &&
					(first._ambience    == second._ambience)    &&
					(first._brightness  == second._brightness)  &&
					(first._color      == second._color)      &&
					(first._bInset       == second._bInset)       &&
					(first._bLined       == second._bLined)       &&
					(first._bAutoBright == second._bAutoBright))
				{
					return true;
				}
				return false;
			}

			public static bool
			operator !=(TelvarenSurface3D first, TelvarenSurface3D second)
			{
				return !(first == second);
			}

			public void
			SetLightSource(int x, int y, int z)
			{
				TelvarenScaledIntVector3D light = new TelvarenScaledIntVector3D(x, y, z);

				// An all-zero light is replaced by one pointing straight at the viewer before it
				// is normalized.
				if (light.IsEmpty)
					light.Z = 1;

				light.Normalize();

				_lightSource = light;
				SetupGain();
			}

			public int Shine
			{
				get
				{
					return _shine;
				}
				set
				{
					// A negative shine is clamped to 0; every setter that affects lighting
					// recomputes the gain.
					_shine = (value < 0? 0: value);
					SetupGain();
				}
			}

			public TelvarenScaledInt Ambience
			{
				get
				{
					return _ambience;
				}
				set
				{
					// Values below 0 become 0 and values above 2 become 1. Gain mixes ambient and
					// directional light in the proportions _ambience and 1-_ambience.
					_ambience = (value < 0? (TelvarenScaledInt)0: (value > 2? (TelvarenScaledInt)1: value));
					SetupGain();
				}
			}

			public TelvarenScaledInt Brightness
			{
				get
				{
					return _brightness;
				}
				set
				{
					// Clamped to 0..2; the Draw3D methods here set 0.8 for dimmed shapes and 1.0
					// otherwise.
					_brightness = (value < 0? (TelvarenScaledInt)0: (value > 2? (TelvarenScaledInt)2: value));
					SetupGain();
				}
			}

			public bool Inset
			{
				get
				{
					return _bInset;
				}
				set
				{
					// Inset and Lined only change how the draw routines pick normals and outline
					// colours, so their setters do not recompute the gain.
					_bInset = value;
				}
			}

			public bool Lined
			{
				get
				{
					return _bLined;
				}
				set
				{
					_bLined = value;
				}
			}

			public bool AutoBrightness
			{
				get
				{
					return _bAutoBright;
				}
				set
				{
					_bAutoBright = value;
					SetupGain();
				}
			}

			public TelvarenColor Color
			{
				get
				{
					return _color;
				}
				set
				{
					// Pure black is stored as (1,1,1), and the gain is recomputed after either
					// assignment.
					if (value == TelvarenColors.Black)
					{
						_color = new TelvarenColor((byte)1, (byte)1, (byte)1);
					}
					else
					{
						_color = value;
					}

					SetupGain();
				}
			}

			public override bool Equals(object obj)
			{
				return obj is TelvarenSurface3D && this == (TelvarenSurface3D) obj;
			}

			[global::CoverageExclude]
			public override int GetHashCode()
			{
				return _lightSource.GetHashCode()^
					   _shine.GetHashCode()^
					   _ambience.GetHashCode()^
					   _brightness.GetHashCode()^
					   _color.GetHashCode()^
					   _bInset.GetHashCode()^
					   _bLined.GetHashCode()^
					   _bAutoBright.GetHashCode();
			}

			public TelvarenColor ColorAt(TelvarenScaledIntVector3D v)
			{
				// Scales each channel of the stored colour by Gain(v), rounding each product to a
				// whole value.
				TelvarenScaledInt g = Gain(v);
				int red    = (int)(((TelvarenScaledInt)(int)_color.R)*g);
				int green  = (int)(((TelvarenScaledInt)(int)_color.G)*g);
				int blue   = (int)(((TelvarenScaledInt)(int)_color.B)*g);

				// When a channel exceeds the color space, the excess is added to
				// all channels so the result shifts towards white.

				int max = Math.Max(red, Math.Max(green, blue));

				// Example: scaled channels (300, 100, 50) have an excess of 45 and become (255,
				// 145, 95).
				if (max > 255)
				{
					int excess = max-255;
					red = (red+excess > 255? 255: red+excess);
					green = (green+excess > 255? 255: green+excess);
					blue = (blue+excess > 255? 255: blue+excess);
				}
				return new TelvarenColor((byte)red, (byte)green, (byte)blue);
			}

			public TelvarenColor ShadowColorAt(TelvarenScaledIntVector3D v)
			{
				TelvarenColor c = ColorAt(v);
				// The shadow colour is the lit colour with every channel halved; for example,
				// (200, 120, 60) becomes (100, 60, 30).
				byte r = (byte)((c.R)>>1);
				byte gr = (byte)((c.G)>>1);
				byte b = (byte)((c.B)>>1);
				return new TelvarenColor(r, gr, b);
			}

			// Gain is just the multiplicative constant used to get from our scaled
			// colors back to real ints.
			internal TelvarenScaledInt Gain(TelvarenScaledIntVector3D v)
			{
				// dot product = cos(lightsrc-obj angle)*|lightsrc||obj|
				TelvarenScaledInt cosine = _lightSource*v;

				// A surface facing away from the light gets no directional light, only the ambient
				// part.
				if (cosine <= _zero)
					cosine = 0;

				// squared cosine, divided by the squared magnitude of the vector
				cosine = cosine*cosine/(v*v);

				// exp(x, shin) = x*x*x ... *x, times "shine" times
				TelvarenScaledInt power = cosine;
				// The loop raises the squared cosine to the shine power; shine 0 or 1 leaves it
				// unchanged. Example with the default light and v = (0,0,1): the cosine is about
				// 0.77, squared about 0.59, and shine 2 gives about 0.35, so with ambience 0.4 the
				// factor before gain is about 0.4 + 0.6*0.35 = 0.61.
				for (int i = 1; i < _shine; i++)
					power *= cosine;

				// finally, compute a 1.x final factor from 0 => 1 out
				return (_ambience + (1-_ambience)*power)*(_brightness*_gain);
			}

			// if we are autobright, scale the gain so that a surface facing
			// straight out has the configured brightness
			internal void SetupGain()
			{
				// _gain is reset to 1 first because Gain itself multiplies by _gain. With auto
				// brightness it then becomes the brightness divided by the face-on result, so a
				// face-on normal yields exactly the set brightness; with the defaults that is
				// 1/0.61, about 1.64.
				_gain = 1;
				if (_bAutoBright)
				{
					// Normal, not scaled vector.
					TelvarenScaledInt max = Gain(new TelvarenScaledIntVector3D(0, 0, 1));
					if (max > 0)
						_gain = _brightness/max;
				}
			}
		} // end TelvarenDrawing/TelvarenSurface3D (helper class for 3D calculations))
		#endregion

		#endregion Private
	}
}
