using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using HmiResources = Cognex.Designer.HMI.Controls.Properties.Resources;
using Cognex.Designer.HMI.Controls.Internal;

namespace Cognex.Designer.HMI.Controls
{
	[Category(typeof(HmiResources),"Graphics")]
	[TypeName("WPFGraphicLineSegment")]
	[DisplayName(typeof(HmiResources), "Line")]
	[Description(typeof(HmiResources), "DisplaysAStraightLine")]
	public partial class GraphicLineSegment : GraphicControl, ILineSegment
	{		
		#region Appearance Attributes

		/// <summary>
		/// Ending X Coordinate of the Line
		/// </summary>
		[Category(typeof(HmiResources), "FrequentlyUsed")]
	    [DisplayName(typeof(HmiResources), "EndX")]
	    [Editable(EditableMode.Always)]
		[Bindable]
        public Double EndX
        {
            get { return _endX; }
            set
            {
                // When modification is not allowed, the value is dropped without notice and the
                // line and bounds stay as they were.
                if( this.IsModificationAllowed() ) 
					if (SetBackingField(ref _endX, value))
					{
						// The call is synchronous, so _line.X2 already holds the new value when
						// the bounds are recomputed below.
						_line.Dispatcher.Invoke((Func<double>) (() => _line.X2 = value));
						EnsureBoundsCorrect();
					}
            }
        }

		/// <summary>
		/// Ending Y Coordinate of the Line
		/// </summary>
		[Category(typeof(HmiResources), "FrequentlyUsed")]
	    [DisplayName(typeof(HmiResources), "EndY")]
	    [Editable(EditableMode.Always)]
		[Bindable]
		public Double EndY 
		{
			get { return _endY; }
			set
			{
				if( this.IsModificationAllowed() ) 
					if (SetBackingField(ref _endY, value))
					{
						_line.Dispatcher.Invoke((Func<double>) (() => _line.Y2 = value));
						EnsureBoundsCorrect();
					}
			}
	    }

		/// <summary>
		/// Color of the Straight Line
		/// </summary>
		[Category(typeof(HmiResources), "Appearance")]
	    [DisplayName(typeof(HmiResources), "Color")]
	    [Editable(EditableMode.Always)]
		[Bindable]
		public System.Windows.Media.Color LineColor 
		{
			get { return _lineColor; }
			set
			{
				// No IsModificationAllowed check here, unlike the coordinate setters. The brush is
				// applied asynchronously, so it can appear after this setter returns.
				if(SetBackingField(ref _lineColor, value))
					_line.Dispatcher.BeginInvoke(new Action( () =>
						_line.Stroke = new SolidColorBrush(value) ));
			}
		}

		/// <summary>
		/// Shape of the End Cap of the Straight Line
		/// </summary>
		[Category(typeof(HmiResources), "Appearance")]
        [DisplayName(typeof(HmiResources), "EndCap")]
        [Editable(EditableMode.Always)]
		public PenLineCap LineEndCap
		{
			get { return _endCap; }
			set
			{
				if (SetBackingField(ref _endCap, value))
				    _line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeEndLineCap = value));
			}
		} private PenLineCap _endCap;

		/// <summary>
		/// Ending X Coordinate of the Line. This is a read-only, dependant property.
		/// </summary>
		public double LineEndX { get { return _endX; } }

		/// <summary>
		/// Ending Y Coordinate of the Line. This is a read-only, dependant property.
		/// </summary>
		public double LineEndY { get { return _endY; } }

		/// <summary>
		/// Shape of the Start Cap of the Straight Line
		/// </summary>
		[Category(typeof(HmiResources), "Appearance")]
        [DisplayName(typeof(HmiResources), "StartCap")]
        [Editable(EditableMode.Always)]
		public PenLineCap LineStartCap
		{
			get { return _startCap; }
			set
			{
				if (SetBackingField(ref _startCap, value))
				    _line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeStartLineCap = value));
			}
		} private PenLineCap _startCap;

		/// <summary>
		/// Starting X Coordinate of the Line.  This is a read-only, dependant property.
		/// </summary>
		public double LineStartX { get { return _startX; } }

		/// <summary>
		/// Starting Y Coordinate of the Line. This is a read-only, dependant property.
		/// </summary>
		public double LineStartY { get { return _startY; } }

		/// <summary>
		/// Thickness of the Straight Line
		/// </summary>
		[Category(typeof(HmiResources), "Appearance")]
        [DisplayName(typeof(HmiResources), "Thickness")]
        [Editable(EditableMode.Always)]
		[Bindable]
		public double LineThickness 
	    {
			get
			{
				return _lineThickness;
			}
			set
			{
				if (SetBackingField(ref _lineThickness, value))
					_line.Dispatcher.BeginInvoke(new Action(() => _line.StrokeThickness = value));
			}
	    } private double _lineThickness;

		/// <summary>
		/// Specifies an angle in degrees to rotate the control. This is a read-only, dependant property.
		/// </summary>
		public double Rotation
		{
			// Always 0, so this element reports no rotation of its own.
			get { return 0.0; }
		}

		/// <summary>
		/// Starting X Coordinate of the Line
		/// </summary>
		[Category(typeof(HmiResources), "FrequentlyUsed")]
        [DisplayName(typeof(HmiResources), "StartX")]
        [Editable(EditableMode.Always)]
		[Bindable]
        public Double StartX
        {
            get { return _startX; }
            set
            {
                if( this.IsModificationAllowed() ) 
					if (SetBackingField(ref _startX, value))
					{
						// Runs on the line's dispatcher and waits for it, like the other
						// coordinate setters, before the bounds are updated.
						_line.Dispatcher.Invoke(() => _line.X1 = value);
						EnsureBoundsCorrect();
					}
            }
        }

		/// <summary>
		/// Starting Y Coordinate of the Line
		/// </summary>
		[Category(typeof(HmiResources), "FrequentlyUsed")]
        [DisplayName(typeof(HmiResources), "StartY")]
        [Editable(EditableMode.Always)]
		[Bindable]
		public Double StartY
		{
			get { return _startY; }
		    set
		    {
		        if( this.IsModificationAllowed() ) 
					if (SetBackingField(ref _startY, value))
					{
						_line.Dispatcher.Invoke(new Func<double>( () => _line.Y1 = value ));
						EnsureBoundsCorrect();
					}
			}
        }

		#endregion

		/// <summary>
		/// The same Line instance is returned on every call, and every property setter writes to
		/// it.
		/// </summary>
		protected override FrameworkElement GetContent()
		{
			return _line;
		}

		/// <summary>
		/// Moves each endpoint through its property setter, so every step updates the drawn line
		/// and recomputes the bounds. Each of the four setters calls EnsureBoundsCorrect, and any
		/// of them does nothing when modification is not allowed.
		/// </summary>
		protected override void InternalMove(double xOffset, double yOffset)
		{
			StartX += xOffset;
			StartY += yOffset;
			EndX += xOffset;
			EndY += yOffset;
		}

		/// <summary>
		/// Sets X, Y, Width and Height so the box covers both endpoints whatever their order.
		/// Example: StartX 50 and EndX 20 give X 20 and Width 30. A vertical or horizontal line
		/// gives a Width or Height of 0.
		/// </summary>
		private void EnsureBoundsCorrect()
		{
			X = Math.Min(StartX, EndX);
			Width = Math.Max(StartX, EndX) - X;
			Y = Math.Min(StartY, EndY);
			Height = Math.Max(StartY, EndY) - Y;
		}	
	}
}
