/*
 * Shows a straight line segment as a WPF graphic control by keeping its endpoints, color, caps and
 * thickness in backing fields and copying each change onto a wrapped Line shape through that
 * shape's Dispatcher. Coordinate setters act only when both IsModificationAllowed and
 * SetBackingField return true. They push the value synchronously with Invoke and then recompute
 * the control's bounding box from the endpoints. Appearance setters skip the modification check
 * and queue their update with BeginInvoke.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[CategoryAttribute(typeof(Resources), "Graphics", "Graphics")]
	[DescriptionAttribute(typeof(Resources), "DisplaysAStraightLine")]
	[TypeNameAttribute("WPFGraphicLineSegment")]
	[DisplayNameAttribute(typeof(Resources), "Line")]
	public class GraphicLineSegment : GraphicControl, ILineSegment
	{
		[EditableAttribute(false)]
		[BindableAttribute]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		[DisplayNameAttribute(typeof(Resources), "EndX")]
		public double EndX
		{
			get
			{
				return _endX;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField<double>(ref _endX, value, "EndX"))
				{
					double v = value;
					// Invoke runs the assignment on the Line's dispatcher thread and waits for it
					// to finish before the bounds are recomputed.
					_line.Dispatcher.Invoke<double>(() => _line.X2 = v);
					// UpdateAutoSize reads the backing fields, which already hold the new value at
					// this point.
					UpdateAutoSize();
				}
			}
		}
		[BindableAttribute]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		[DisplayNameAttribute(typeof(Resources), "EndY")]
		public double EndY
		{
			get
			{
				return _endY;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField<double>(ref _endY, value, "EndY"))
				{
					double v = value;
					_line.Dispatcher.Invoke<double>(() => _line.Y2 = v);
					UpdateAutoSize();
				}
			}
		}
		[CategoryAttribute(typeof(Resources), "Appearance")]
		[EditableAttribute(false)]
		[BindableAttribute]
		[DisplayNameAttribute(typeof(Resources), "Color")]
		public System.Windows.Media.Color LineColor
		{
			get
			{
				return _lineColor;
			}
			set
			{
				if (base.SetBackingField<System.Windows.Media.Color>(ref _lineColor, value, "LineColor"))
				{
					// BeginInvoke only queues the work, so the setter returns before the stroke
					// changes. Each change builds a new brush.
					_line.Dispatcher.BeginInvoke(new Action(delegate
					{
						_line.Stroke = new SolidColorBrush(value);
					}), new object[0]);
				}
			}
		}
		[CategoryAttribute(typeof(Resources), "Appearance")]
		[EditableAttribute(false)]
		[DisplayNameAttribute(typeof(Resources), "EndCap")]
		public System.Windows.Media.PenLineCap LineEndCap
		{
			get
			{
				return _lineEndCap;
			}
			set
			{
				if (base.SetBackingField<System.Windows.Media.PenLineCap>(ref _lineEndCap, value, "LineEndCap"))
				{
					_line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeEndLineCap = value), new object[0]);
				}
			}
		}

		/// <summary>
		/// Read-only views of the same backing fields that EndX and EndY use.
		/// </summary>
		public double LineEndX
		{
			get
			{
				return _endX;
			}
		}

		public double LineEndY
		{
			get
			{
				return _endY;
			}
		}
		[CategoryAttribute(typeof(Resources), "Appearance")]
		[EditableAttribute(false)]
		[DisplayNameAttribute(typeof(Resources), "StartCap")]
		public System.Windows.Media.PenLineCap LineStartCap
		{
			get
			{
				return _lineStartCap;
			}
			set
			{
				if (base.SetBackingField<System.Windows.Media.PenLineCap>(ref _lineStartCap, value, "LineStartCap"))
				{
					_line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeStartLineCap = value), new object[0]);
				}
			}
		}

		/// <summary>
		/// Read-only views of the same backing fields that StartX and StartY use.
		/// </summary>
		public double LineStartX
		{
			get
			{
				return _startX;
			}
		}

		public double LineStartY
		{
			get
			{
				return _startY;
			}
		}
		[BindableAttribute]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof(Resources), "Appearance")]
		[DisplayNameAttribute(typeof(Resources), "Thickness")]
		public double LineThickness
		{
			get
			{
				return _lineThickness;
			}
			set
			{
				if (base.SetBackingField<double>(ref _lineThickness, value, "LineThickness"))
				{
					_line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeThickness = value), new object[0]);
				}
			}
		}

		/// <summary>
		/// Always 0.0, because the segment's direction comes only from its endpoints.
		/// </summary>
		public double Rotation
		{
			get
			{
				return 0.0;
			}
		}
		[DisplayNameAttribute(typeof(Resources), "StartX")]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		[EditableAttribute(false)]
		[BindableAttribute]
		public double StartX
		{
			get
			{
				return _startX;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField<double>(ref _startX, value, "StartX"))
				{
					double v = value;
					_line.Dispatcher.Invoke<double>(() => _line.X1 = v);
					UpdateAutoSize();
				}
			}
		}
		[DisplayNameAttribute(typeof(Resources), "StartY")]
		[BindableAttribute]
		[EditableAttribute(false)]
		[CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
		public double StartY
		{
			get
			{
				return _startY;
			}
			set
			{
				if (base.IsModificationAllowed() && base.SetBackingField<double>(ref _startY, value, "StartY"))
				{
					_line.Dispatcher.Invoke<double>(() => _line.Y1 = value);
					UpdateAutoSize();
				}
			}
		}

		/// <summary>
		/// Tag lets code that holds the Line find this control. Color and end coordinates go
		/// through their setters, so the stroke and the bounds get updated. With the start left at
		/// its default of 0, the line runs from (0,0) to (100,100), giving X=0, Y=0, Width=100 and
		/// Height=100, provided modification is allowed. Caps and thickness are copied from the
		/// Line's own defaults straight into the fields, without dispatching.
		/// </summary>
		public GraphicLineSegment() : base(null)
		{
			_line = new Line
			{
				Tag = this
			};
			LineColor = System.Windows.Media.Colors.Black;
			EndX = 100.0;
			EndY = 100.0;
			_lineEndCap = _line.StrokeEndLineCap;
			_lineStartCap = _line.StrokeStartLineCap;
			_lineThickness = _line.StrokeThickness;
		}

		protected override FrameworkElement GetContent()
		{
			return _line;
		}

		/// <summary>
		/// Each += goes through a setter, so the bounds are recomputed four times. For example,
		/// start (0,0), end (100,100) and offset (10,5) end at start (10,5) and end (110,105), with
		/// X=10, Y=5 and size 100 by 100.
		/// </summary>
		protected override void InternalMove(double xOffset, double yOffset)
		{
			StartX += xOffset;
			StartY += yOffset;
			EndX += xOffset;
			EndY += yOffset;
		}

		/// <summary>
		/// Fits the control's box to the segment in either direction. For start (80,20) and end
		/// (30,60) it sets X=30, Y=20, Height=40 and Width=50. Height and Width read X and Y back,
		/// so those must be set first.
		/// </summary>
		private void UpdateAutoSize()
		{
			X = Math.Min(StartX, EndX);
			Y = Math.Min(StartY, EndY);
			base.Height = Math.Max(StartY, EndY) - Y;
			base.Width = Math.Max(StartX, EndX) - X;
		}

		/// <summary>
		/// GetContent returns this shape, and every setter updates it through its Dispatcher.
		/// </summary>
		private readonly Line _line;

		private System.Windows.Media.Color _lineColor;

		private double _endX;

		private double _endY;

		private System.Windows.Media.PenLineCap _lineEndCap;

		private System.Windows.Media.PenLineCap _lineStartCap;

		private double _lineThickness;

		private double _startX;

		private double _startY;
	}
}
