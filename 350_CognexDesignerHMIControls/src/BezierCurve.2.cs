/*
 * Exposes a curve's start point, three further control points and its stroke style as
 * designer-editable properties, and copies every accepted change onto the WPF objects held in
 * path, pathFigure and bezierSegment through each object's Dispatcher. The style setters only
 * restyle path. The point setters first require IsModificationAllowed() and then call
 * UpdateBounds, which reads the geometry's bounds on the dispatcher and copies them into X, Y,
 * Width and Height. InternalMove shifts the curve by sending every coordinate back through those
 * same setters. ContainsPoint hit-tests the stroked geometry.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Diagnostics;
using Cognex.Designer.HMI.Controls.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
	[Cognex.Designer.Core.TypeName("WPFBezierCurve")]
	[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "BezierSegment")]
	[Cognex.Designer.Core.Description(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "DisplaysAnAdjustableBezierCurve")]
	[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Graphics", "Graphics")]
	public partial class BezierCurve : GraphicControl, IBezierSegment
	{
		#region LineColor属性
		/// <summary>
		/// Each accepted change builds a new SolidColorBrush from the colour, so the old brush is
		/// replaced rather than modified. Unlike the point properties, this setter does not check
		/// IsModificationAllowed().
		/// </summary>
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Color")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance", null)]
		[Cognex.Designer.Core.Bindable]
		public System.Windows.Media.Color LineColor
		{
			get
			{
				return lineColor;
			}
			set
			{
                // Dispatcher.Invoke is synchronous, so the setter blocks until path has the new
                // brush. When SetBackingField returns false, path is left untouched.
                if (SetBackingField(ref lineColor, value, nameof(LineColor)))
                    path.Dispatcher.Invoke(() => path.Stroke = new SolidColorBrush(value));
			}
		}
		#endregion

		#region EndCap属性
		/// <summary>
		/// Like LineStartCap, this property lacks the Bindable attribute that LineColor,
		/// LineThickness and the coordinates carry.
		/// </summary>
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "EndCap")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance", null)]
		public PenLineCap LineEndCap
		{
			get
			{
				return lineEndCap;
			}
			set
			{
                if (SetBackingField(ref lineEndCap, value, nameof(LineEndCap)))
                    path.Dispatcher.Invoke(() => path.StrokeEndLineCap = value);
			}
		}
		#endregion

		#region StartCap属性
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "StartCap")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance", null)]
		public PenLineCap LineStartCap
		{
			get
			{
				return lineStartCap;
			}
			set
			{
                if (SetBackingField(ref lineStartCap, value, nameof(LineStartCap)))
                    path.Dispatcher.Invoke(() => path.StrokeStartLineCap = value);
			}
		}
		#endregion

		#region LineThickness属性
		/// <summary>
		/// Thickness changes only how the stroke is drawn. ContainsPoint always tests with a pen
		/// one unit wide, and InternalGetBounds ignores the stroke.
		/// </summary>
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Thickness")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance", null)]
		[Cognex.Designer.Core.Bindable]
		public double LineThickness
		{
			get
			{
				return lineThickness;
			}
			set
			{
                if (SetBackingField(ref lineThickness, value, nameof(LineThickness)))
                    path.Dispatcher.Invoke(() => path.StrokeThickness = value);
			}
		}
		#endregion

		#region Point1X、Point1Y属性
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point1X")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point1X
		{
			get
			{
				return point1X;
			}
			set
			{
                // The && short-circuits, so when modification is not allowed SetBackingField is
                // never called and neither the segment nor the bounds change.
                if (IsModificationAllowed() && SetBackingField(ref point1X, value, nameof(Point1X)))
                {
                    // Only the X half of Point1 is new. The Y half is read back through Point1Y,
                    // so the point is rebuilt from both current coordinates.
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point1 = new System.Windows.Point(value, Point1Y));
                    // This runs after the synchronous Invoke, so the bounds it reads already
                    // include the moved point.
                    UpdateBounds();
                }
			}
		}

		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point1Y")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point1Y
		{
			get
			{
				return point1Y;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref point1Y, value, nameof(Point1Y)))
                {
                    // Mirrors Point1X with the roles swapped: the new Y is paired with the current
                    // Point1X.
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point1 = new System.Windows.Point(Point1X, value));
                    UpdateBounds();
                }
			}
		}
		#endregion

		#region Point2X、Point2Y属性
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point2X")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point2X
		{
			get
			{
				return point2X;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref point2X, value, nameof(Point2X)))
                {
                    // Point2 and Point3 follow the same pattern as Point1: one coordinate changes
                    // and its partner is read from the other property.
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point2 = new System.Windows.Point(value, Point2Y));
                    UpdateBounds();
                }
			}
		}

		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point2Y")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point2Y
		{
			get
			{
				return point2Y;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref point2Y, value, nameof(Point2Y)))
                {
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point2 = new System.Windows.Point(Point2X, value));
                    UpdateBounds();
                }
			}
		}
		#endregion

		#region Point3X、Point3Y属性
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point3X")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point3X
		{
			get
			{
				return point3X;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref point3X, value, nameof(Point3X)))
                {
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point3 = new System.Windows.Point(value, Point3Y));
                    UpdateBounds();
                }
			}
		}

		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "Point3Y")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double Point3Y
		{
			get
			{
				return point3Y;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref point3Y, value, nameof(Point3Y)))
                {
                    bezierSegment.Dispatcher.Invoke(() => bezierSegment.Point3 = new System.Windows.Point(Point3X, value));
                    UpdateBounds();
                }
			}
		}
		#endregion

		#region StartX、StartY属性
		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "StartX")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double StartX
		{
			get
			{
				return startX;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref startX, value, nameof(StartX)))
                {
                    // The start coordinates belong to pathFigure.StartPoint, not to the segment,
                    // but they still refresh the bounds the same way.
                    pathFigure.Dispatcher.Invoke(() => pathFigure.StartPoint = new System.Windows.Point(value, StartY));
                    UpdateBounds();
                }
			}
		}

		[Cognex.Designer.Core.Editable(0)]
		[Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "StartY")]
		[Cognex.Designer.Core.Category(typeof(Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed", null)]
		[Cognex.Designer.Core.Bindable]
		public double StartY
		{
			get
			{
				return startY;
			}
			set
			{
                if (IsModificationAllowed() && SetBackingField(ref startY, value, nameof(StartY)))
                {
                    pathFigure.Dispatcher.Invoke(() => pathFigure.StartPoint = new System.Windows.Point(StartX, value));
                    UpdateBounds();
                }
			}
		}
		#endregion

		#region ContainsPoint方法
		/// <summary>
		/// The point is a hit when it lies on the stroke of path.Data drawn with path's current
		/// brush and a pen one unit wide, using a tolerance of 5 with ToleranceType.Absolute.
		/// Because the pen width is fixed, a thick LineThickness does not widen the hit area.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool ContainsPoint(System.Windows.Point point)
		{
			return path.Data.StrokeContains(new System.Windows.Media.Pen(path.Stroke, 1), point, 5, System.Windows.Media.ToleranceType.Absolute);
		}
		#endregion
		#region GetContent方法
		/// <summary>
		/// The designer shows whatever is returned here, so the path object is what appears on
		/// screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override System.Windows.FrameworkElement GetContent()
		{
			return path;
		}
		#endregion
		#region InternalGetBounds方法
		/// <summary>
		/// Geometry.Bounds is the tight box of the geometry alone, without pen thickness or caps.
		/// UpdateBounds therefore gets a box that can sit inside the drawn stroke.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override System.Windows.Rect InternalGetBounds()
		{
			return path.Data.Bounds;
		}
		#endregion
		#region InternalMove方法
		/// <summary>
		/// Each assignment goes through a public setter, so each one checks IsModificationAllowed()
		/// and calls UpdateBounds, eight times per move. If modification is disallowed, nothing
		/// moves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InternalMove(double xOffset, double yOffset)
		{
			// Example: with offsets (10, -5), a start of (0, 0) becomes (10, -5), and each control
			// point shifts by the same amount. This keeps the curve's shape.
			StartX = StartX + xOffset;
			StartY = StartY + yOffset;
			Point1X = Point1X + xOffset;
			Point1Y = Point1Y + yOffset;
			Point2X = Point2X + xOffset;
			Point2Y = Point2Y + yOffset;
			Point3X = Point3X + xOffset;
			Point3Y = Point3Y + yOffset;
		}
		#endregion

		#region InternalMethods
		#region UpdateBounds方法
		/// <summary>
		/// Called only after a point changes. The style setters never call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateBounds()
		{
			// InternalGetBounds touches path.Data, so it runs on path's dispatcher. Invoke returns
			// the Rect to the calling thread.
			var rectBounds = path.Dispatcher.Invoke(() => InternalGetBounds());
			// The geometry's bounds become the control's placement. For example, a curve spanning
			// x from 10 to 60 and y from 20 to 50 gives X=10, Y=20, Width=50 and Height=30.
			X = rectBounds.X;
			Y = rectBounds.Y;
			Height = rectBounds.Height;
			Width = rectBounds.Width;
		}
		#endregion
		#endregion
	}
}
