/*
 * Paints themed fills, borders, text and disabled images onto the one Graphics supplied at
 * construction. Public draw calls turn a bounds rectangle into a GraphicsPath (square, rounded,
 * capsule or ellipse), build a solid or linear-gradient brush from a FillElement or BorderElement,
 * then paint that path, disposing paths, brushes and pens when done. A per-instance default corner
 * radius set through SetRadius applies whenever a rectangle call passes no radius. Disabled images
 * are drawn through a delegate bound once, by reflection, to ControlPaint.DrawImageDisabled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.Controls.Theming
{
	/// <summary>
	/// Provides an abstraction for drawing the basic ui elements.
	/// </summary>
	internal sealed class ElementRenderer
	{
		#region Private Fields

		/// <summary>
		/// Bound once in the static constructor and shared by all instances; every
		/// DrawImageDisabled call goes through it.
		/// </summary>
		private static readonly DrawImageDisabledDelegate sDrawImageDisabled;

		#endregion

		#region Nested Types

		private delegate void DrawImageDisabledDelegate(
			System.Drawing.Graphics graphics, System.Drawing.Image image,
			System.Drawing.Rectangle imageBounds, System.Drawing.Color background, bool unscaledImage);

		/// <summary>
		/// Corner radius used when a rectangle fill or border call passes no radius; null resolves
		/// to 0, which gives square corners.
		/// </summary>
		private float? mDefaultRadius;

		#endregion

		#region Constructors

		/// <summary>
		/// Looks up ControlPaint.DrawImageDisabled by its exact parameter list, public or not, and
		/// binds it to the delegate so later calls skip reflection. If no matching method is found,
		/// operation is null, CreateDelegate throws and the type fails to initialize.
		/// </summary>
		static ElementRenderer()
		{
			MethodInfo operation = typeof(ControlPaint).GetMethod(
				"DrawImageDisabled", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public,
				null,
				new Type[]
				{
					typeof(System.Drawing.Graphics),
					typeof(System.Drawing.Image),
					typeof(System.Drawing.Rectangle),
					typeof(System.Drawing.Color),
					typeof(bool)
				}, null);

			sDrawImageDisabled = (DrawImageDisabledDelegate)Delegate.CreateDelegate(
				typeof (DrawImageDisabledDelegate), operation);
		}

		public ElementRenderer(System.Drawing.Graphics graphics)
		{
			Graphics = graphics;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="System.Drawing.Graphics"/> to render to.
		/// </summary>
		public System.Drawing.Graphics Graphics { get; }

		/// <summary>
		/// Sets the default radius to use when the radius parameter is not set for the calls to
		/// <see cref="DrawRectangleBorder"/> and <see cref="DrawRectangleFill"/>. Providing <see langword="null"/>
		/// indicates a right-angled element.
		/// </summary>
		/// <param name="radius"></param>
		public void SetRadius(float? radius)
		{
			mDefaultRadius = radius;
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Creates a <see cref="System.Drawing.Drawing2D.GraphicsPath"/> containing the rectangle
		/// without rounded corners.
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private static System.Drawing.Drawing2D.GraphicsPath CreateRectanglePath(System.Drawing.RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddRectangle(rect);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Creates a <see cref="System.Drawing.Drawing2D.GraphicsPath"/> containing the ellipse.
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private static System.Drawing.Drawing2D.GraphicsPath CreateEllipsePath(System.Drawing.RectangleF rect)
		{
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			path.AddEllipse(rect);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Builds a stadium shape in which the shorter side becomes the diameter of two
		/// semicircles, and GraphicsPath joins consecutive arcs with straight edges. For a 40x20
		/// rectangle the arcs of diameter 20 sit at X 0 and X 20, and a square yields a circle.
		/// Empty or negative sizes fall back to a plain rectangle path, and if adding the arcs
		/// throws, an ellipse is appended instead.
		/// </summary>
		private static System.Drawing.Drawing2D.GraphicsPath GetCapsule(System.Drawing.RectangleF baseRect)
		{
			System.Drawing.Drawing2D.GraphicsPath path;

			if (baseRect.Height <= 0 || baseRect.Width <= 0)
			{
				return CreateRectanglePath(baseRect);
			}

			path = new System.Drawing.Drawing2D.GraphicsPath();
			try
			{
				if (baseRect.Width > baseRect.Height)
				{
					// Use semicircles on the left and right
					float arcDiameter = baseRect.Height;
					System.Drawing.SizeF arcSize = new System.Drawing.SizeF(arcDiameter, arcDiameter);
					System.Drawing.RectangleF arcRect = new System.Drawing.RectangleF(baseRect.Location, arcSize);
					// The left cap sweeps 180 degrees from the bottom (90) through the left side
					// to the top.
					path.AddArc(arcRect, 90, 180);
					arcRect.X = baseRect.Right - arcDiameter;
					// The right cap continues from the top (270) around the right side back to the
					// bottom, so the outline is one continuous loop.
					path.AddArc(arcRect, 270, 180);
				}
				else if (baseRect.Width < baseRect.Height)
				{
					// Use semicircles on top and bottom
					float arcDiameter = baseRect.Width;
					System.Drawing.SizeF arcSize = new System.Drawing.SizeF(arcDiameter, arcDiameter);
					System.Drawing.RectangleF arcRect = new System.Drawing.RectangleF(baseRect.Location, arcSize);
					// The top cap runs from the left (180) over to the right, and the bottom cap
					// then runs from the right (0) back to the left.
					path.AddArc(arcRect, 180, 180);
					arcRect.Y = baseRect.Bottom - arcDiameter;
					path.AddArc(arcRect, 0, 180);
				}
				else
				{
					// Circle
					path.AddEllipse(baseRect);
					return path;
				}
			}
			catch
			{
				path.AddEllipse(baseRect);
				return path;
			}
			finally
			{
				// Runs on every exit from the try, including the circle and catch returns, so each
				// returned path has its figure closed.
				path.CloseFigure();
			}

			return path;
		}

		/// <summary>
		/// Creates a path for a rectangle with the specified radius for the corners. Uses the built-in API for
		/// drawing rectangle paths if the given radius is 0.
		/// </summary>
		/// <param name="baseRect"></param>
		/// <param name="radius"></param>
		/// <returns></returns>
		private static System.Drawing.Drawing2D.GraphicsPath CreatePath(System.Drawing.RectangleF baseRect, float radius)
		{
			// treat right angled elements specially
			if (radius <= 0)
			{
				return CreateRectanglePath(baseRect);
			}
			// has to be a capsule
			if (radius >= Math.Min(baseRect.Width, baseRect.Height) / 2)
			{
				// A radius of at least half the shorter side would make the corner arcs meet or
				// overlap, so the shape becomes a capsule; for a 40x20 rectangle any radius of 10
				// or more takes this branch.
				return GetCapsule(baseRect);
			}

			// Each corner arc lives in a square of side 2*radius anchored at a corner. For radius
			// 4 on a 40x20 rectangle at the origin, the arc boxes are 8x8 at (0,0), (32,0),
			// (32,12) and (0,12), and the straight edges come from GraphicsPath joining
			// consecutive arcs.
			float arcDiameter = radius * 2.0f;
			System.Drawing.SizeF arcSize = new System.Drawing.SizeF(arcDiameter, arcDiameter);
			System.Drawing.RectangleF arcRect = new System.Drawing.RectangleF(baseRect.Location, arcSize);
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			// top left arc
			path.AddArc(arcRect, 180, 90);
			// top right arc
			arcRect.X = baseRect.Right - arcDiameter;
			path.AddArc(arcRect, 270, 90);
			// bottom right arc
			arcRect.Y = baseRect.Bottom - arcDiameter;
			path.AddArc(arcRect, 0, 90);
			// bottom left arc
			arcRect.X = baseRect.Left;
			path.AddArc(arcRect, 90, 90);
			path.CloseFigure();

			return path;
		}

		/// <summary>
		/// Copies the border as a single outer ring. IsOuterInner is cleared so the recursive draw
		/// call strokes it directly instead of splitting it again.
		/// </summary>
		private static BorderElement OuterOnly(BorderElement border)
		{
			return new BorderElement
			{
				GradientAngle = border.GradientAngle,
				IsGradient = border.IsGradient,
				IsOuterInner = false,
				OuterColor = border.OuterColor,
				OuterColor2 = border.OuterColor2,
				Width = border.Width
			};
		}

		/// <summary>
		/// Works like OuterOnly but moves InnerColor and InnerColor2 into the outer colour slots,
		/// because the single-ring drawing path reads only OuterColor and OuterColor2.
		/// </summary>
		private static BorderElement InnerOnly(BorderElement border)
		{
			return new BorderElement
			{
				GradientAngle = border.GradientAngle,
				IsGradient = border.IsGradient,
				IsOuterInner = false,
				OuterColor = border.InnerColor,
				OuterColor2 = border.InnerColor2,
				Width = border.Width
			};
		}

		/// <summary>
		/// Falls back to a solid OuterColor brush when there is no real gradient or when the bounds
		/// are empty, because LinearGradientBrush rejects a rectangle of zero width or height.
		/// </summary>
		private static System.Drawing.Brush CreateBrush(System.Drawing.RectangleF bounds, BorderElement border)
		{
            // Handle solid color
            if (!border.IsGradient || (border.IsGradient && border.OuterColor == border.OuterColor2)
                || bounds.Width <= 0 || bounds.Height <= 0)
			{
				return new System.Drawing.SolidBrush(border.OuterColor);
			}

			System.Drawing.Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds,
				border.OuterColor, border.OuterColor2,
				border.GradientAngle);
			return brush;
		}

		/// <summary>
		/// Maps the used colours onto a ColorBlend of one to four stops, clamping NumberOfColors
		/// into that range. Positions start at 0 and end at 1, with the gradient percentages
		/// between them. Two colours give [0, 1]. Three give [0, GradientPercentage, 1] over
		/// BackColor, BackColor2 and BackColor3. Four give [0, GradientPercentage,
		/// GradientPercentage2, 1].
		/// </summary>
		private static System.Drawing.Drawing2D.ColorBlend GetColorBlend(FillElement element)
		{
			int numberOfStops = element.NumberOfColors;
			int numberOfVisibleStops = Math.Max(1, Math.Min(numberOfStops, 4));
			System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend();
			float[] offsets = new float[numberOfVisibleStops];
			System.Drawing.Color[] colorStops = new System.Drawing.Color[numberOfVisibleStops];

			if (numberOfVisibleStops > 0)
			{
				colorStops[0] = element.BackColor;
				offsets[0] = 0;
			}

			if (numberOfVisibleStops > 1)
			{
				colorStops[1] = element.BackColor2;
				offsets[numberOfVisibleStops - 1] = 1;
			}

			if (numberOfVisibleStops > 2)
			{
				colorStops[2] = element.BackColor3;
				offsets[1] = element.GradientPercentage;
			}

			if (numberOfVisibleStops > 3)
			{
				colorStops[3] = element.BackColor4;
				offsets[2] = element.GradientPercentage2;
			}

			blend.Colors = colorStops;
			blend.Positions = offsets;
			return blend;
		}

		/// <summary>
		/// Builds a brush for stroking with a pen. The used colours are collected into a set keyed
		/// by ARGB value, so a gradient is built only when at least two of them differ in value;
		/// otherwise a solid BackColor brush is returned. The gradient spans a fixed 65535-pixel
		/// square, not the shape being drawn.
		/// </summary>
		private static System.Drawing.Brush CreateBrush(FillElement element)
		{
			int numberOfColors = element.NumberOfColors;

			HashSet<System.Drawing.Color> colors = new HashSet<System.Drawing.Color>(ThemeColorComparer.Instance);
			if (numberOfColors > 0)
			{
				colors.Add(element.BackColor);
				if (numberOfColors > 1)
				{
					colors.Add(element.BackColor2);
					if (numberOfColors > 2)
					{
						colors.Add(element.BackColor3);
						if (numberOfColors > 3)
						{
							colors.Add(element.BackColor4);
						}
					}
				}
			}

			if (element.IsGradient && colors.Count > 1)
			{
				// We set gradient colors and Color.Black as two gradient
				// stop default colors, it doesn't really matter since we then
				// add our color stops using the InterpolationColors property.
				// Also the bounds here are needed for the rendering a linear brush 
				// but will not be sent to the renderer since it will ignore any geometry passed to it. 
				// Regardless the required bounds value obligate us to provide some arbitrary coordinates.
				System.Drawing.Rectangle bounds =
					new System.Drawing.Rectangle(0, 0, ushort.MaxValue, ushort.MaxValue);
				System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
					bounds, System.Drawing.Color.Black, System.Drawing.Color.Black, element.GradientAngle)
				{
					WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY,
					InterpolationColors = GetColorBlend(element)
				};
				return brush;
			}
			else
			{
				System.Drawing.Brush brush = new System.Drawing.SolidBrush(element.BackColor);
				return brush;
			}
		}

		private void FillSolid(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Color color)
		{
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				Graphics.FillPath(brush, path);
			}
		}

		/// <summary>
		/// The gradient is sized to the path's bounding box so the blend stretches across the
		/// shape. TileFlipXY mirrors the pattern for any pixels that fall outside that box.
		/// </summary>
		private void FillLinear(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Drawing2D.ColorBlend blend,
			float angle)
		{
			using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
				path.GetBounds(), System.Drawing.Color.Black, System.Drawing.Color.Black, angle)
			{
				WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY,
				InterpolationColors = blend
			})
			{
				Graphics.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Fills with solid BackColor when the element is not a gradient, when fewer than two stops
		/// are declared, or when exactly two stops share one colour. Otherwise it fills with the
		/// blend from GetColorBlend at GradientAngle.
		/// </summary>
		private void RenderFillElement(FillElement element, System.Drawing.Drawing2D.GraphicsPath path)
		{
			System.Drawing.Color c1 = element.BackColor;
			System.Drawing.Color c2 = element.BackColor2;
			if (element.IsGradient)
			{
				int numberOfStops = element.NumberOfColors;
				if (numberOfStops < 2 || numberOfStops == 2 && c1 == c2)
				{
					FillSolid(path, c1);
					return;
				}

				System.Drawing.Drawing2D.ColorBlend blend = GetColorBlend(element);
				FillLinear(path, blend, element.GradientAngle);
			}
			else
			{
				FillSolid(path, c1);
			}
		}

		/// <summary>
		/// Resolves the radius as the argument, else the SetRadius default, else 0. It then builds
		/// the path with the supplied factory and disposes the path after filling.
		/// </summary>
		private void DrawFill(FillElement element, System.Drawing.RectangleF bounds,
			Func<System.Drawing.RectangleF, float, System.Drawing.Drawing2D.GraphicsPath> createPath, float? radius = null)
		{
			float actualRadius = radius ?? mDefaultRadius ?? 0;
			using (System.Drawing.Drawing2D.GraphicsPath path = createPath(bounds, actualRadius))
			{
				RenderFillElement(element, path);
			}
		}

		#endregion

		#region Public Methods

		public void DrawRectangleFill(FillElement element, System.Drawing.Rectangle bounds, float? radius = null)
		{
			DrawFill(element, bounds, CreatePath, radius);
		}

		public void DrawEllipseFill(FillElement element, System.Drawing.Rectangle bounds)
		{
			// Ellipses have no corners, so the resolved radius is ignored.
			DrawFill(element, bounds, (b, rad) => CreateEllipsePath(b));
		}

		/// <summary>
		/// Fills a path the caller owns; the caller keeps and disposes it.
		/// </summary>
		public void DrawFillWithBrush(FillElement element, System.Drawing.Drawing2D.GraphicsPath path)
		{
			RenderFillElement(element, path);
		}

		/// <summary>
		/// Strokes the path with a pen built from CreateBrush(element) at the pen's default width.
		/// Any gradient here spans the fixed square used by that overload rather than the path.
		/// </summary>
		public void DrawFillWithPen(FillElement element, System.Drawing.Drawing2D.GraphicsPath path)
		{
			using (System.Drawing.Brush brush = CreateBrush(element))
			using (System.Drawing.Pen pen = new System.Drawing.Pen(brush))
			{
				Graphics.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// For an outer/inner border, draws the outer ring on the bounds first. It then draws the
		/// inner ring on the bounds shrunk on every side by floor(max(1, Width/2)), using half the
		/// corner radius. Width 3 gives an inset of 1, width 4 an inset of 2, and width 1 still an
		/// inset of 1. The resolved radius is passed explicitly to both recursive calls, so the
		/// default radius is applied only once.
		/// </summary>
		private void DrawBorder(BorderElement border, System.Drawing.RectangleF bounds,
			Func<System.Drawing.RectangleF, float, System.Drawing.Drawing2D.GraphicsPath> createPath, float? radius = null)
		{
			float actualRadius = radius ?? mDefaultRadius ?? 0;
			if (border.IsOuterInner)
			{
				// The outside border
				DrawBorder(OuterOnly(border), bounds, createPath, actualRadius);
				// The inner border
				float halfWidth = Math.Max(1, border.Width / 2.0f);
				float inset = -(float)Math.Floor(Math.Max(1, halfWidth));
				DrawBorder(InnerOnly(border), System.Drawing.RectangleF.Inflate(bounds, inset, inset),
					createPath, actualRadius / 2);
			}
			else
			{
				using (System.Drawing.Drawing2D.GraphicsPath path = createPath(bounds, actualRadius))
				using (System.Drawing.Brush brush = CreateBrush(bounds, border))
				using (System.Drawing.Pen pen = new System.Drawing.Pen(brush))
				{
					pen.Width = border.Width;
					// Centre alignment straddles the path, so half the pen width falls outside the
					// bounds.
					pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
					pen.DashStyle = border.DashStyle;
					Graphics.DrawPath(pen, path);
				}
			}
		}

		public void DrawRectangleBorder(BorderElement border, System.Drawing.RectangleF bounds, float? radius = null)
		{
			DrawBorder(border, bounds, CreatePath, radius);
		}

		/// <summary>
		/// Uses the same outer/inner split and inset as DrawBorder, but there is no corner radius
		/// to halve. Each single ring is stroked along an ellipse inscribed in its bounds.
		/// </summary>
		public void DrawEllipseBorder(BorderElement border, System.Drawing.RectangleF bounds)
		{
			if (border.IsOuterInner)
			{
				// The outside border
				DrawEllipseBorder(OuterOnly(border), bounds);
				// The inner border
				float halfWidth = Math.Max(1, border.Width / 2.0f);
				float inset = -(float)Math.Floor(Math.Max(1, halfWidth));
				DrawEllipseBorder(InnerOnly(border), System.Drawing.RectangleF.Inflate(bounds, inset, inset));
			}
			else
			{
				using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
				{
					path.AddEllipse(bounds.X, bounds.Y, bounds.Width, bounds.Height);
					using (System.Drawing.Brush brush = CreateBrush(bounds, border))
					using (System.Drawing.Pen pen = new System.Drawing.Pen(brush))
					{
						pen.Width = border.Width;
						pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
						pen.DashStyle = border.DashStyle;
						Graphics.DrawPath(pen, path);
					}
				}
			}
		}

		public void DrawText(string text, System.Drawing.Font font, System.Drawing.Brush brush,
			System.Drawing.Rectangle bounds, System.Drawing.ContentAlignment alignment, bool wordWrap, bool useMnemonic)
		{
			// The StringFormat from ControlLayout carries the alignment, wrapping and mnemonic
			// settings and is disposed right after drawing.
			using (System.Drawing.StringFormat stringFormat = ControlLayout.CreateStringFormat(alignment, wordWrap, useMnemonic))
			{
				Graphics.DrawString(text, font, brush, bounds, stringFormat);
			}
		}

		public void DrawImageDisabled(System.Drawing.Image image, System.Drawing.Rectangle imageBounds,
			System.Drawing.Color background, bool unscaledImage)
		{
			// Forwards to the reflected ControlPaint.DrawImageDisabled, using this renderer's
			// Graphics.
			sDrawImageDisabled(Graphics, image, imageBounds, background, unscaledImage);
		}

		#endregion
	}
}
