/*
 * Provides the base for display graphics edited by mouse and keyboard. It holds selection state,
 * edit flags masked by the supported modes, edit bounds, the cell location and a readout that can
 * be overridden. It chooses the draw color from selection state and from the graphic's own or the
 * context's colors. It also draws yellow-backed black origin markers with numeric labels, which
 * subclasses use from PaintOrigin. A scaled label font is cached here, owned and disposed by this
 * object.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Base class for display graphics that can be edited via mouse and keyboard.
	/// </summary>
	[global::CoverageExclude]
	public abstract class SolmetorEditableDisplayGraphic : SolmetorDisplayableGraphic, ISolmetorEditableDisplayGraphic, ISolmetorDisplayableGraphic
	{
		#region Constructors

		protected SolmetorEditableDisplayGraphic()
		{
			// Bounds default to 640x480 until EditBounds is set to a non-empty rectangle.
			mEditBounds = new Rectangle(0, 0, 640, 480);
		}

		/// <summary>
		/// This overload has no graphic, so the cell location stays Invalid and no color is taken
		/// from a graphic.
		/// </summary>
		protected SolmetorEditableDisplayGraphic(SolmetorEditFlags supportedEditModes) : this()
		{
			mSupportedEditModes = supportedEditModes;
		}

		/// <summary>
		/// This does not chain to this(), so it sets the default bounds itself.
		/// </summary>
		protected SolmetorEditableDisplayGraphic(SolmetorGraphic graphic, SolmetorEditFlags supportedEditModes) : base(graphic.Color)
		{
			mEditBounds = new Rectangle(0, 0, 640, 480);
			mCellLocation = graphic.CellLocation;
			mSupportedEditModes = supportedEditModes;
		}

		protected SolmetorEditableDisplayGraphic(SolmetorGraphic graphic, SolmetorEditFlags[] possibleEditModes, SolmetorEditFlags supportedEditModes)
			: this(graphic, supportedEditModes)
		{
			// The given list replaces the default four modes, and GetEditModes keeps its order.
			mPossibleEditModes = possibleEditModes;
		}

		#endregion

		#region Abstract members

		public abstract bool IsInBounds();

		public abstract SolmetorEditHandle[] GetEditHandles();

		public abstract void Adjust(SolmetorEditFlags editMode, int dx, int dy);

		public abstract double Area
		{
			get;
		}

		public abstract void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode);

		public abstract bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context);

		public abstract SolmetorGraphic InSightGraphic
		{
			get;
		}

		public abstract string AdjustmentString
		{
			get;
		}

		#endregion

		#region Properties

		public SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
		}

		/// <summary>
		/// Readable adjustment string for the current edit, falls back to <see cref="AdjustmentString"/>.
		/// </summary>
		public string CurrentAdjustmentString
		{
			get
			{
				// A string stored by UpdateAdjustmentString takes precedence over the subclass's
				// AdjustmentString.
				if (mCurrentAdjustmentString == null)
				{
					return AdjustmentString;
				}
				return mCurrentAdjustmentString;
			}
		}

		public bool Selected
		{
			get { return mSelected; }
			set { mSelected = value; }
		}

		public bool Selectable
		{
			get { return mSelectable; }
			set { mSelectable = value; }
		}

		/// <summary>
		/// Enabled edit modes, limited to the supported ones.
		/// </summary>
		public SolmetorEditFlags EditFlags
		{
			get { return mEditFlags; }
			// Bits outside the supported modes are dropped. For example, setting Move | Rotate on
			// a graphic that supports Move | Resize stores Move.
			set { mEditFlags = value & mSupportedEditModes; }
		}

		public RectangleF EditBounds
		{
			get { return mEditBounds; }
			set
			{
				// An empty rectangle, which has zero or negative width or height, is ignored, and
				// the previous bounds remain.
				if (!value.IsEmpty)
				{
					mEditBounds = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The explicit interface member forwards to the internal method, so both paths share one
		/// rule.
		/// </summary>
		void ISolmetorEditableDisplayGraphic.UpdateAdjustmentString(string newAdjustmentString)
		{
			UpdateAdjustmentString(newAdjustmentString);
		}

		internal void UpdateAdjustmentString(string newAdjustmentString)
		{
			// A null or zero-length string clears the override, which brings back the
			// AdjustmentString fallback.
			if (newAdjustmentString != null && newAdjustmentString.Length > 0)
			{
				mCurrentAdjustmentString = newAdjustmentString;
				return;
			}
			mCurrentAdjustmentString = null;
		}

		public SolmetorEditFlags[] GetEditModes()
		{
			// Each possible mode is kept only if it is fully enabled, in the list's order.
			ArrayList lModes = new ArrayList(5);
			for (int lIndex = 0; lIndex < mPossibleEditModes.Length; lIndex++)
			{
				if (CanEdit(mPossibleEditModes[lIndex]))
				{
					lModes.Add(mPossibleEditModes[lIndex]);
				}
			}
			return (SolmetorEditFlags[])lModes.ToArray(typeof(SolmetorEditFlags));
		}

		public bool CanEdit(SolmetorEditFlags mode)
		{
			// Every bit of the mode must be enabled. For example, asking for Move | Resize with
			// only Move enabled returns false.
			return (mEditFlags & mode) == mode;
		}

		protected Color GetDrawColor(ISolmetorDisplayContext context)
		{
			Color lColor;
			// When selected, the graphic's own selected color is used if set, else the context's.
			// When unselected, its own color is used if set, else the context's. An empty Color
			// counts as unset.
			if (Selected)
			{
				if (SelectedColor.IsEmpty)
				{
					lColor = context.SelectedColor;
				}
				else
				{
					lColor = SelectedColor;
				}
			}
			else if (Color.IsEmpty)
			{
				lColor = context.UnselectedColor;
			}
			else
			{
				lColor = Color;
			}
			return lColor;
		}

		protected void DrawMoveOrigin(ISolmetorImageBuffer buffer, Point pt, int row, int col)
		{
			// The arrows sit 15 pixels from the point. The row label is centered horizontally 20
			// pixels below it, and the column label starts 22 pixels to its right, centered
			// vertically.
			int lLength = 8;
			int lGap = 4;
			int lArrowOffset = lLength + lGap + 3;

			DrawMoveOrigin(buffer, pt);

			SolmetorFont lFont = GetScaledFont(buffer.DefaultFont);
			string lText = Convert.ToString(row, CultureInfo.CurrentCulture);
			SizeF lSize = buffer.MeasureString(lText, lFont);
			DrawOriginLabel(buffer, lFont, new Point(pt.X - (int)lSize.Width / 2, pt.Y + lArrowOffset + 5), lText);

			lText = Convert.ToString(col, CultureInfo.CurrentCulture);
			lSize = buffer.MeasureString(lText, lFont);
			DrawOriginLabel(buffer, lFont, new Point(pt.X + lArrowOffset + 7, pt.Y - (int)lSize.Height / 2), lText);
		}

		protected void DrawMoveOrigin(ISolmetorImageBuffer buffer, Point pt)
		{
			int lLength = 8;
			int lGap = 4;
			// Each arm's black line runs from 4 to 12 pixels out, and the arrows sit at 15 pixels
			// to the right, above, left and below. The 2-pixel yellow rectangles and arrows are
			// drawn first so the black strokes show over a halo.
			int lOuter = lLength + lGap + 1;
			int lInner = lGap;
			int lLineEnd = lLength + lGap;
			int lLineStart = lGap;
			int lArrowOffset = lLength + lGap + 3;

			// yellow background
			buffer.DrawRectangle(Color.Yellow, pt.X - lOuter, pt.Y - 1, lLength + 1, 2);
			buffer.DrawRectangle(Color.Yellow, pt.X - 1, pt.Y - lOuter, 2, lLength + 1);
			buffer.DrawRectangle(Color.Yellow, pt.X + lInner, pt.Y - 1, lLength + 1, 2);
			buffer.DrawRectangle(Color.Yellow, pt.X - 1, pt.Y + lInner, 2, lLength + 1);
			buffer.DrawArrow(Color.Yellow, pt.X + lArrowOffset, pt.Y, 0, true);
			buffer.DrawArrow(Color.Yellow, pt.X, pt.Y - lArrowOffset, -90, true);
			buffer.DrawArrow(Color.Yellow, pt.X - lArrowOffset, pt.Y, -180, true);
			buffer.DrawArrow(Color.Yellow, pt.X, pt.Y + lArrowOffset, -270, true);

			// black foreground
			buffer.DrawLine(Color.Black, pt.X + lLineEnd, pt.Y, pt.X + lLineStart, pt.Y);
			buffer.DrawLine(Color.Black, pt.X, pt.Y + lLineEnd, pt.X, pt.Y + lLineStart);
			buffer.DrawLine(Color.Black, pt.X - lLineEnd, pt.Y, pt.X - lLineStart, pt.Y);
			buffer.DrawLine(Color.Black, pt.X, pt.Y - lLineEnd, pt.X, pt.Y - lLineStart);
			buffer.DrawArrow(Color.Black, pt.X + lArrowOffset, pt.Y, 0, false);
			buffer.DrawArrow(Color.Black, pt.X, pt.Y - lArrowOffset, -90, false);
			buffer.DrawArrow(Color.Black, pt.X - lArrowOffset, pt.Y, -180, false);
			buffer.DrawArrow(Color.Black, pt.X, pt.Y + lArrowOffset, -270, false);
		}

		protected void DrawResizeOrigin(ISolmetorImageBuffer buffer, Point pt, double theta, int width, int height)
		{
			int lLength = 12;
			int lArrowOffset = lLength + 3;
			// Theta is in degrees. The first axis runs along (cos, −sin), with the y term negated
			// because client y grows downward, and the second along (sin, cos), perpendicular to
			// it. At theta 0 these point right and down.
			double lRadians = theta * Math.PI / 180;
			double lCos = Math.Cos(lRadians);
			double lSin = Math.Sin(lRadians);

			// yellow background
			buffer.DrawLine(Color.Yellow, pt.X, pt.Y, pt.X + GraphicMath.Round(lLength * lCos), pt.Y - GraphicMath.Round(lLength * lSin), 3);
			buffer.DrawLine(Color.Yellow, pt.X, pt.Y, pt.X + GraphicMath.Round(lLength * lSin), pt.Y + GraphicMath.Round(lLength * lCos), 3);
			buffer.DrawArrow(Color.Yellow, pt.X + GraphicMath.Round(lArrowOffset * lCos), pt.Y - GraphicMath.Round(lArrowOffset * lSin), -theta, true);
			buffer.DrawArrow(Color.Yellow, pt.X + GraphicMath.Round(lArrowOffset * lSin), pt.Y + GraphicMath.Round(lArrowOffset * lCos), -theta + 90, true);

			// black foreground
			buffer.DrawLine(Color.Black, pt.X, pt.Y, pt.X + GraphicMath.Round(lLength * lCos), pt.Y - GraphicMath.Round(lLength * lSin));
			buffer.DrawLine(Color.Black, pt.X, pt.Y, pt.X + GraphicMath.Round(lLength * lSin), pt.Y + GraphicMath.Round(lLength * lCos));
			buffer.DrawArrow(Color.Black, pt.X + GraphicMath.Round(lArrowOffset * lCos), pt.Y - GraphicMath.Round(lArrowOffset * lSin), -theta, false);
			buffer.DrawArrow(Color.Black, pt.X + GraphicMath.Round(lArrowOffset * lSin), pt.Y + GraphicMath.Round(lArrowOffset * lCos), -theta + 90, false);

			SolmetorFont lFont = GetScaledFont(buffer.DefaultFont);
			// Each label is placed past its arrow along its axis and offset by half its size, so
			// its center lies on the ray. At theta 0, height is centered horizontally 18 pixels
			// below, and width starts 22 pixels right, centered vertically.
			string lText = Convert.ToString(height, CultureInfo.CurrentCulture);
			SizeF lSize = buffer.MeasureString(lText, lFont);
			DrawOriginLabel(buffer, lFont,
				new Point(pt.X + GraphicMath.Round((lArrowOffset + 5 + lSize.Width / 2) * lSin - lSize.Width / 2),
					pt.Y + GraphicMath.Round((lArrowOffset + 3 + lSize.Height / 2) * lCos - lSize.Height / 2)),
				lText);

			lText = Convert.ToString(width, CultureInfo.CurrentCulture);
			lSize = buffer.MeasureString(lText, lFont);
			DrawOriginLabel(buffer, lFont,
				new Point(pt.X + GraphicMath.Round((lArrowOffset + lSize.Width / 2 + 7) * lCos - lSize.Width / 2),
					pt.Y + GraphicMath.Round((lArrowOffset + lSize.Height / 2 + 3) * -lSin - lSize.Height / 2)),
				lText);
		}

		protected void DrawRotateOrigin(ISolmetorImageBuffer buffer, Point point, int theta)
		{
			SolmetorFont lFont = GetScaledFont(buffer.DefaultFont);
			string lText = Convert.ToString(theta, CultureInfo.CurrentCulture);
			SizeF lSize = buffer.MeasureString(lText, lFont);
			// The angle text is centered on the point, and the 10-pixel arc is drawn after it.
			DrawOriginLabel(buffer, lFont, new Point(point.X - GraphicMath.Round(lSize.Width / 2), point.Y - GraphicMath.Round(lSize.Height / 2)), lText);
			DrawRotateOrigin(buffer, point);
		}

		protected void DrawRotateOrigin(ISolmetorImageBuffer buffer, Point point)
		{
			int lRadius = 10;
			// 315 degrees in radians
			double lAngle = 5.497787143782138;
			// At 315°, cos is about 0.707 and −sin is about +0.707, so the arrow lands at (x + 7,
			// y + 7) after the int casts truncate 7.07.
			int lArrowX = point.X + (int)(lRadius * Math.Cos(lAngle));
			int lArrowY = point.Y - (int)(lRadius * Math.Sin(lAngle));

			buffer.DrawArrow(Color.Yellow, lArrowX, lArrowY, -45, true);
			buffer.DrawArc(Color.Yellow, (float)point.X, (float)point.Y, (float)lRadius, 45f, 270f, 3);
			buffer.DrawArc(Color.Black, (float)point.X, (float)point.Y, (float)lRadius, 45f, 270f);
			buffer.DrawArrow(Color.Black, lArrowX, lArrowY, -45, false);
		}

		protected void DrawOriginLabel(ISolmetorImageBuffer buffer, SolmetorFont font, Point point, string text)
		{
			Color lBackColor = Color.Yellow;
			Color lTextColor = Color.Black;
			SizeF lSize = buffer.MeasureString(text, font);
			// The yellow box starts 1 pixel left and 1 below the point, 3 pixels wider and 1
			// shorter than the rounded-up text size. The text is then drawn 1 pixel right of the
			// point.
			Rectangle lBackground = new Rectangle(point.X - 1, point.Y + 1, (int)Math.Ceiling((double)lSize.Width) + 3, (int)Math.Ceiling((double)lSize.Height) - 1);
			buffer.FillRectangle(lBackColor, lBackground);
			buffer.DrawString(text, font, lTextColor, point.X + 1, point.Y);
		}

		protected SolmetorFont GetScaledFont(SolmetorFont font)
		{
			// A font 80 % of the buffer's size is built once per source size and style and reused.
			if (mScaledFont == null || mScaledFontSourceSize != font.TextFont.Size || mScaledFontSourceStyle != font.TextFont.Style)
			{
				// The previous cached font is disposed before being replaced, because this object
				// owns it.
				if (mScaledFont != null)
				{
					mScaledFont.Dispose();
				}
				// Only size and style form the cache key, and the result is always sans-serif. For
				// example, a 10-point source gives an 8-point label font.
				mScaledFont = new SolmetorFont(new Font(FontFamily.GenericSansSerif, font.TextFont.Size * 0.8f, font.TextFont.Style));
				mScaledFontSourceSize = font.TextFont.Size;
				mScaledFontSourceStyle = font.TextFont.Style;
			}
			return mScaledFont;
		}

		internal static string FormatPoint(SolmetorImageLocation point)
		{
			// The row is passed before the column to the format string.
			return String.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicPointFormat, point.Row, point.Column);
		}

		internal static string FormatSize(SizeF size)
		{
			return String.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicSizeFormat, size.Width, size.Height);
		}

		internal static string FormatSize(Size size)
		{
			return String.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicSizeFormat, size.Width, size.Height);
		}

		internal static string FormatAngle(float angle)
		{
			return String.Format(Cognex.Telvaren.InSight.Strings.EditableGraphicAngleFormat, angle);
		}

		#endregion

		#region Members
		private bool mSelected;
		/// <summary>
		/// This starts at the enum's zero value, so CanEdit is false for any mode with a set bit
		/// until EditFlags is assigned.
		/// </summary>
		private SolmetorEditFlags mEditFlags;
		private RectangleF mEditBounds;
		/// <summary>
		/// This field is protected, so subclasses can also set the readout override directly.
		/// </summary>
		protected string mCurrentAdjustmentString;
		private bool mSelectable = true;
		private SolmetorFont mScaledFont;
		private float mScaledFontSourceSize;
		private FontStyle mScaledFontSourceStyle;
		/// <summary>
		/// This is the default list and order that GetEditModes filters, used unless a constructor
		/// supplies one.
		/// </summary>
		private readonly SolmetorEditFlags[] mPossibleEditModes = new SolmetorEditFlags[] { SolmetorEditFlags.Move, SolmetorEditFlags.Resize, SolmetorEditFlags.Rotate, SolmetorEditFlags.Bend };
		/// <summary>
		/// The default supports everything, and only constructors given supportedEditModes narrow
		/// it.
		/// </summary>
		private readonly SolmetorEditFlags mSupportedEditModes = SolmetorEditFlags.All;
		/// <summary>
		/// The value stays Invalid unless a constructor copies it from a graphic.
		/// </summary>
		private readonly SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
		#endregion
	}
}
