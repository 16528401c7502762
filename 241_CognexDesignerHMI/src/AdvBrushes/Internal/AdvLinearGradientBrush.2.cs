/*
 * Wraps a WPF LinearGradientBrush as an editable, serializable two-stop gradient. Each property
 * keeps its own backing field, which its getter returns. When SetBackingField reports a change,
 * the setter queues the matching update onto the dispatcher of the WPF brush or stop, so the live
 * brush lags the fields until that queue runs. The constructor copies a brush and seeds every
 * field from the copy and its first two stops. GetInternalBrush hands out that copy, and
 * CreateClone builds a new wrapper from it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using System;
using System.Runtime.Serialization;
using System.Windows.Media;
using proprrs = Cognex.Designer.HMI.Properties.Resources;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
	[DataContract(Name = "AdvLinearGradientBrush")]
	public class AdvLinearGradientBrush : BrushBase
	{
		/// <summary>
		/// The copy made in the constructor; every setter eventually writes into it, and
		/// GetInternalBrush returns it.
		/// </summary>
		private readonly LinearGradientBrush m_brush;

		/// <summary>
		/// Same object as the first entry of m_brush.GradientStops, so changing its Color or Offset
		/// changes the brush itself.
		/// </summary>
		private readonly GradientStop m_gradientStopStart;

		private readonly GradientStop m_gradientStopEnd;

		private Color m_endColor;

		private double m_endOffset;

		private AdvPoint m_endPoint;

		private double m_opacity;

		private GradientSpreadMethod m_spreadMethod;

		private Color m_startColor;

		private double m_startOffset;

		private AdvPoint m_startPoint;

		[Editable]
		[Bindable]
		[DataMember]
		[DisplayName(typeof(proprrs), "EndColor")]
		public Color EndColor
		{
			get
			{
				return this.m_endColor;
			}
			set
			{
				// The stop is touched only when SetBackingField returns true, so assigning an
				// unchanged color queues nothing.
				if (this.SetBackingField<Color>(ref this.m_endColor, value))
				{
					Color value3 = value;
					// BeginInvoke returns at once; the color is applied later on the stop's
					// dispatcher, using the captured copy of value.
					this.m_gradientStopEnd.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_gradientStopEnd.Color = value3;
					}), new object[0]);
				}
			}
		}

		[Editable]
		[Bindable]
		[DataMember]
		[DisplayName(typeof(proprrs), "EndOffset")]
		public double EndOffset
		{
			get
			{
				return this.m_endOffset;
			}
			set
			{
				double value3 = value;
				if (this.SetBackingField<double>(ref this.m_endOffset, value))
				{
					this.m_gradientStopEnd.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_gradientStopEnd.Offset = value3;
					}), new object[0]);
				}
			}
		}

		[DataMember]
		public AdvPoint EndPoint
		{
			get
			{
				return this.m_endPoint;
			}
			set
			{
				if (this.SetBackingField<AdvPoint>(ref this.m_endPoint, value))
				{
					// Unlike the setters that capture value, this delegate reads m_endPoint when
					// it runs, so if several assignments are queued, each one applies the latest
					// point.
					this.m_brush.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_brush.EndPoint = this.m_endPoint.ToPoint();
					}), new object[0]);
				}
			}
		}

		[Editable]
		[Bindable]
		[DataMember]
		[DisplayName(typeof(proprrs), "Opacity")]
		public double Opacity
		{
			get
			{
				return this.m_opacity;
			}
			set
			{
				double value3 = value;
				if (this.SetBackingField<double>(ref this.m_opacity, value))
				{
					this.m_brush.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_brush.Opacity = value3;
					}), new object[0]);
				}
			}
		}

		[Editable]
		[DataMember]
		[DisplayName(typeof(proprrs), "SpreadMethod")]
		public GradientSpreadMethod SpreadMethod
		{
			get
			{
				return this.m_spreadMethod;
			}
			set
			{
				GradientSpreadMethod value3 = value;
				if (this.SetBackingField<GradientSpreadMethod>(ref this.m_spreadMethod, value))
				{
					this.m_brush.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_brush.SpreadMethod = value3;
					}), new object[0]);
				}
			}
		}

		[Editable]
		[Bindable]
		[DataMember]
		[DisplayName(typeof(proprrs), "StartColor")]
		public Color StartColor
		{
			get
			{
				return this.m_startColor;
			}
			set
			{
				Color value3 = value;
				if (this.SetBackingField<Color>(ref this.m_startColor, value))
				{
					this.m_gradientStopStart.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_gradientStopStart.Color = value3;
					}), new object[0]);
				}
			}
		}

		[Editable]
		[Bindable]
		[DataMember]
		[DisplayName(typeof(proprrs), "StartOffset")]
		public double StartOffset
		{
			get
			{
				return this.m_startOffset;
			}
			set
			{
				double value3 = value;
				if (this.SetBackingField<double>(ref this.m_startOffset, value))
				{
					this.m_gradientStopStart.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_gradientStopStart.Offset = value3;
					}), new object[0]);
				}
			}
		}

		[DataMember]
		public AdvPoint StartPoint
		{
			get
			{
				return this.m_startPoint;
			}
			set
			{
				if (this.SetBackingField<AdvPoint>(ref this.m_startPoint, value))
				{
					this.m_brush.Dispatcher.BeginInvoke(new Action(delegate
					{
						this.m_brush.StartPoint = this.m_startPoint.ToPoint();
					}), new object[0]);
				}
			}
		}

		/// <summary>The brush library's prototype: a two-stop gradient, white to black from top to bottom.</summary>
		public AdvLinearGradientBrush() : this(new LinearGradientBrush(Colors.White, Colors.Black, 90.0))
		{
		}

		/// <summary>
		/// The brush needs at least two gradient stops, or the indexers below throw. Any further
		/// stops stay in the copy, but no property reaches them. For the default constructor's
		/// brush the stops are White at offset 0 and Black at offset 1, so StartOffset reads 0 and
		/// EndOffset reads 1.
		/// </summary>
		public AdvLinearGradientBrush(LinearGradientBrush brush)
		{
			// Working on a clone means later edits never alter the caller's brush.
			this.m_brush = brush.Clone();
			this.m_spreadMethod = this.m_brush.SpreadMethod;
			this.m_startPoint = new AdvPoint(this.m_brush.StartPoint);
			this.m_endPoint = new AdvPoint(this.m_brush.EndPoint);
			this.m_opacity = this.m_brush.Opacity;
			// The fields are read straight from the copy, so the getters match the brush before
			// any setter runs.
			this.m_gradientStopStart = this.m_brush.GradientStops[0];
			this.m_startColor = this.m_gradientStopStart.Color;
			this.m_startOffset = this.m_gradientStopStart.Offset;
			this.m_gradientStopEnd = this.m_brush.GradientStops[1];
			this.m_endColor = this.m_gradientStopEnd.Color;
			this.m_endOffset = this.m_gradientStopEnd.Offset;
		}

		protected override BrushBase CreateClone()
		{
			// The copy is built from the live brush and then given the backing fields, so a change
			// whose dispatcher update is still queued is carried into the clone.
			return new AdvLinearGradientBrush(this.m_brush)
			{
				EndColor = this.m_endColor,
				EndOffset = this.m_endOffset,
				EndPoint = this.m_endPoint,
				Opacity = this.m_opacity,
				SpreadMethod = this.m_spreadMethod,
				StartColor = this.m_startColor,
				StartOffset = this.m_startOffset,
				StartPoint = this.m_startPoint
			};
		}

		/// <summary>
		/// Returns the live instance rather than a copy, so holders see later property changes once
		/// the dispatcher applies them.
		/// </summary>
		protected override Brush GetInternalBrush()
		{
			return this.m_brush;
		}

		/// <summary>
		/// The display name comes from the localized resources, not from the brush.
		/// </summary>
		protected override string GetName()
		{
			return proprrs.LinearGradientBrush;
		}
	}
}
