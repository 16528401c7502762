/*
 * Describes a straight line by its two end points (X1,Y1) and (X2,Y2), which are the only stored
 * geometry. Bounds-style members are worked out from those points. X and Y are the smaller
 * coordinates, and Width and Height are the absolute differences. Setting X, Y, Width, Height or
 * calling Move writes back through the point setters. Those setters return early while IsLocked is
 * true, so every geometry change is blocked while locked. Opacity, visibility, line styling and
 * arrow flags are plain stored properties that raise NotifyChange on a real change.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsSVGLine")]
    [DefaultComponentName("Line")]
	[DisplayName("Line")]
	[Category("Graphics")]
    
    [Description(typeof(ControlResources), "CjsSVGLineProxy_Description")]
    public class CjsSVGLineProxy : WebElement
    {
        public CjsSVGLineProxy() : base()
        {   
        }

		/// <summary>
		/// The TypeEditor attribute offers 0.0 to 1.0 in 0.05 steps, but the setter itself stores
		/// any value it is given.
		/// </summary>
		private double _Opacity;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Opacity")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_Opacity_Category" )]
		[TypeEditor("double", 0.0, 1.0, 0.05)]
		public double Opacity
		{
			get
			{
				return this._Opacity;
			}
			set
			{
				if (Object.Equals(value, _Opacity))
				{
					return;
				}
				_Opacity = value;
				NotifyChange("Opacity");
			}
		}
		
		private bool _Visible;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Visible")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_Visible_Category" )]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				if (Object.Equals(value, _Visible))
				{
					return;
				}
				_Visible = value;
				NotifyChange("Visible");
			}
		} 
		
		/// <summary>
		/// Redeclared with new to attach [Saved]; the value lives in the base.
		/// </summary>
		[Saved]
		public new bool Enabled 
		{ 
			set{ base.Enabled = value; } 
			get{ return base.Enabled; } 
		}
		
		private int _LineWidth;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Line Width")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_LineWidth_Category" )]
		public int LineWidth
		{
			get
			{
				return this._LineWidth;
			}
			set
			{
				if (Object.Equals(value, _LineWidth))
				{
					return;
				}
				_LineWidth = value;
				NotifyChange("LineWidth");
			}
		}
		
		private CjsColor _LineColor;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Line Color")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_LineColor_Category" )]
		public CjsColor LineColor
		{
			get
			{
				return this._LineColor;
			}
			set
			{
				if (Object.Equals(value, _LineColor))
				{
					return;
				}
				_LineColor = value;
				NotifyChange("LineColor");
			}
		}

		private bool _BeginArrow;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Begin Arrow")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_BeginArrow_Category" )]
		public bool BeginArrow
		{
			get
			{
				return this._BeginArrow;
			}
			set
			{
				if (Object.Equals(value, _BeginArrow))
				{
					return;
				}
				_BeginArrow = value;
				NotifyChange("BeginArrow");
			}
		}
		
		private bool _EndArrow;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("End Arrow")]
		[Category( typeof(ControlResources), "CjsSVGLineProxy_Props_EndArrow_Category" )]
		public bool EndArrow
		{
			get
			{
				return this._EndArrow;
			}
			set
			{
				if (Object.Equals(value, _EndArrow))
				{
					return;
				}
				_EndArrow = value;
				NotifyChange("EndArrow");
			}
		}

		private double _X1;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("X1")]
		[Category("Common")]
		public double X1
		{
			get
			{
				return this._X1;
			}
			set
			{
				// The lock check comes before the equality check, so a locked line neither stores
				// the value nor raises a notification.
				if (IsLocked) { return; }
				if (Object.Equals(value, _X1))
				{
					return;
				}
				_X1 = value;
				NotifyChange("X1");
			}
		}
		
		private double _Y1;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Y1")]
		[Category("Common")]
		public double Y1
		{
			get
			{
				return this._Y1;
			}
			set
			{
				if (IsLocked) { return; }
				if (Object.Equals(value, _Y1))
				{
					return;
				}
				_Y1 = value;
				NotifyChange("Y1");
			}
		}
		
		private double _X2;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("X2")]
		[Category("Common")]
		public double X2
		{
			get
			{
				return this._X2;
			}
			set
			{
				if (IsLocked) { return; }
				if (Object.Equals(value, _X2))
				{
					return;
				}
				_X2 = value;
				NotifyChange("X2");
			}
		}
		
		private double _Y2;
		[Bindable]
		[Saved]
		[EditableAttribute(false)]
		[DisplayName("Y2")]
		[Category("Common")]
		public double Y2
		{
			get
			{
				return this._Y2;
			}
			set
			{
				if (IsLocked) { return; }
				if (Object.Equals(value, _Y2))
				{
					return;
				}
				_Y2 = value;
				NotifyChange("Y2");
			}
		}

		/// <summary>
		/// Shifts both end points by the same offset, so length and direction are kept; each
		/// assignment goes through a setter and may raise its own notification, up to four per
		/// call.
		/// </summary>
		public override void Move(double xOffset, double yOffset)
		{
			X1 += xOffset;
			Y1 += yOffset;
			X2 += xOffset;
			Y2 += yOffset;
		}

		[Saved]
		public override double X
		{
			set
			{
				// The delta must be taken before X1 changes, because the getter reads both points.
				// Example: X1=10, X2=4 gives X=4; setting X=0 gives d=-4, so X1=6 and X2=0.
				double d = (value - this.X);
				X1 = X1 + d;
				X2 = X2 + d;
			}
			get
			{
				// The left edge is whichever end point is smaller, so the result does not depend
				// on which way the line is drawn.
				return Math.Min(X1, X2); ;
			}
		}
		
		[Saved]
		public override double Y
		{
			set
			{
				// Same approach as X: both Y values move by the gap between the requested and the
				// current top edge, so the height is kept.
				double d = value - this.Y;
				Y1 = Y1 + d;
				Y2 = Y2 + d;
			}
			get
			{
				return Math.Min(Y1, Y2); ;
			}
		}

		[Saved]
		public override double Width
		{		
			set
			{
				// The smaller end stays put and the other end moves. Example: X1=2, X2=8 and
				// Width=10 gives X2=12; with X1=8, X2=2 it gives X1=12 instead.
				if(X1 <= X2)
					X2 = X1 + value;
				else 
					X1 = X2 + value;
			}

			get 
			{
				// Absolute difference, so a line drawn right to left still reports a positive
				// width.
				return Math.Abs(X1 - X2);
			}
		}

		[Saved]
		public override double Height
		{
			set
			{
				// As in Width, the end with the smaller Y stays fixed and the other end is placed
				// value away from it.
				if(Y1 <= Y2)
					Y2 = Y1 + value;
				else 
					Y1 = Y2 + value;
			}

			get 
			{
				return Math.Abs(Y1 - Y2);
			}
		}
    }
}
