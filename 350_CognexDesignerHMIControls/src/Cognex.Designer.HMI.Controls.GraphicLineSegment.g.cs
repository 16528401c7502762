using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Automation;
using System.Windows;
using System.Windows.Annotations;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils.WPFControlExtensionToolkit;
using Cognex.Designer.Database;
using ControlSolution = Cognex.Designer.Resources.ControlSolution;
using Cognex.Designer.UI.Utils;
using CommonSolutionSkinStyle = Cognex.Designer.Resources.CommonSolutionSkinStyle;

namespace Cognex.Designer.HMI.Controls
{
	/// <summary>
	/// Displays a straight line
	/// </summary>
	/// <exclude/>
	[global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "DisplaysAStraightLine")]
	[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Graphics", "Graphics")]
	[global::Cognex.Designer.Core.TypeNameAttribute("WPFGraphicLineSegment")]
	[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Line")]
	public partial class GraphicLineSegment : global::Cognex.Designer.HMI.Controls.Internal.GraphicControl, global::Cognex.Designer.HMI.Internal.ILineSegment
	{
		/// <summary>
		/// Gets or sets X coordinate of end point.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "EndX")]
		public double EndX
		{
			get
			{
				return this.endX;
			}
			set
			{
				if (this.IsModificationAllowed() && this.SetBackingField(ref this.endX, value))
				{
					this.drawingArea.Dispatcher.Invoke(() =>
					{
						this.drawingArea.X2 = this.endX;
					});
					this.RecalcPosition();
				}
			}
		}

		/// <summary>
		/// Gets or sets Y coordinate of end point.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "EndY")]
		public double EndY
		{
			get
			{
				return this.endY;
			}
			set
			{
				if (this.IsModificationAllowed() && this.SetBackingField(ref this.endY, value))
				{
					this.drawingArea.Dispatcher.Invoke(() =>
					{
						this.drawingArea.Y2 = this.endY;
					});
					this.RecalcPosition();
				}
			}
		}

		/// <summary>
		/// Gets or sets color.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Color")]
		public System.Windows.Media.Color LineColor
		{
			get
			{
				return this.lineColor;
			}
			set
			{
				if (this.SetBackingField(ref this.lineColor, value))
				{
					this.drawingArea.Dispatcher.BeginInvoke(new System.Action(() => this.drawingArea.Stroke = new SolidColorBrush(value)));
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the lines end has a cap.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "EndCap")]
		public System.Windows.Media.PenLineCap LineEndCap
		{
			get
			{
				return this.lineEndCap;
			}
			set
			{
				if (this.SetBackingField(ref this.lineEndCap, value))
				{
					this.drawingArea.Dispatcher.BeginInvoke(
					   (Action)(() =>
						{
							this.drawingArea.StrokeEndLineCap = value;
						}));
				}
			}
		}

		public double LineEndX => this.endX;

		public double LineEndY => this.endY;

		/// <summary>
		/// Gets or sets whether the lines start has a cap.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "StartCap")]
		public System.Windows.Media.PenLineCap LineStartCap
		{
			get
			{
				return this.lineStartCap;
			}
			set
			{
				if (this.SetBackingField(ref this.lineStartCap, value))
				{
					this.drawingArea.Dispatcher.BeginInvoke((Action)(() => this.drawingArea.StrokeStartLineCap = value));
				}
			}
		}

		public double LineStartX => this.startX;

		public double LineStartY => this.startY;

		/// <summary>
		/// Gets or sets thickness of the line.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Appearance")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "Thickness")]
		public double LineThickness
		{
			get
			{
				return this.lineThickness;
			}
			set
			{
				if (this.SetBackingField(ref this.lineThickness, value))
				{
					this.drawingArea.Dispatcher.BeginInvoke(
						(Action)(
							() => this.drawingArea.StrokeThickness = value
							)
						);
				}
			}
		}

		public double Rotation => 0;

		/// <summary>
		/// Gets or sets X coordinate of start point.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "StartX")]
		public double StartX
		{
			get
			{
				return this.startX;
			}
			set
			{
				if (this.IsModificationAllowed() && this.SetBackingField(ref this.startX, value))
				{
					this.drawingArea.Dispatcher.Invoke(() =>
					{
						this.drawingArea.X1 = this.startX;
					});
					this.RecalcPosition();
				}
			}
		}

		/// <summary>
		/// Gets or sets Y coordinate of start point.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(0)]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "FrequentlyUsed")]
		[global::Cognex.Designer.Core.DisplayNameAttribute(typeof(global::Cognex.Designer.HMI.Controls.Properties.Resources), "StartY")]
		public double StartY
		{
			get
			{
				return this.startY;
			}
			set
			{
				if (this.IsModificationAllowed() && this.SetBackingField(ref this.startY, value))
				{
					this.drawingArea.Dispatcher.Invoke(() =>
					{
						this.drawingArea.Y1 = this.startY;
					});
					this.RecalcPosition();
				}
			}
		}

		protected override FrameworkElement GetContent() => this.drawingArea;

		protected override void InternalMove(double xOffset, double yOffset)
		{
			this.StartX += xOffset;
			this.StartY += yOffset;
			this.EndX += xOffset;
			this.EndY += yOffset;
		}

		private void RecalcPosition()
		{
			this.X = Math.Min(this.StartX, this.EndX);
			this.Y = Math.Min(this.StartY, this.EndY);
			this.Height = Math.Max(this.StartY, this.EndY) - this.Y;

			this.Width = Math.Max(this.StartX, this.EndX) - this.X;
		}
	}
}
