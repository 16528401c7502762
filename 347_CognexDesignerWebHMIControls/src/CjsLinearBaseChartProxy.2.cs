/*
 * An abstract base for linear charts built on CjsChartProxy. It stores the name of the x-axis
 * column, y-range minimum and maximum values with separate enable flags, and axis labels with
 * visibility flags. Each setter stores the value and calls NotifyChange with the property's name
 * only when the value differs from the stored one. As a result, bindings and the designer see a
 * change event only on an actual edit. The limits and their enable flags are independent
 * properties, and no setter compares the minimum with the maximum or checks an enable flag.
 */
using System;
using Cognex.Designer.Core;
namespace Cognex.Designer.WebHMI.Controls {
	[Description(typeof(ControlResources), "CjsLinearBaseChartProxy_Description")]
	[Category("parse_error")]
	[TypeName("CjsLinearBaseChart")]
	[DisplayName("parse_error")]
	public abstract class CjsLinearBaseChartProxy : CjsChartProxy {
		/// <summary>
		/// The name of the column supplied as the x axis, shown as "X Axis Column". A setter only
		/// changes it when the name differs.
		/// </summary>
		private string xAxis;
		/// <summary>
		/// Both enable flags start as false and both limits start as 0 until they are assigned.
		/// </summary>
		private bool yRangeMaxEnabled;
		private bool yRangeMinEnabled;
		private int yRangeMin;
		private int yRangeMax;
		private string xLabel;
		private string yLabel;
		private bool yLabelVisible;
		private bool xLabelVisible;

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XAxis_Category")]
		[Bindable]
		[Editable(EditableType.Yes)]
		[Saved]
		[DisplayName("X Axis Column")]
		public string XAxis {
			get { return xAxis; }
			set {
				// String != compares contents, so re-entering the same column name raises no
				// notification.
				if (value != xAxis) {
					xAxis = value;
					NotifyChange("XAxis");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category")]
		[Editable(EditableType.Yes)]
		[DisplayName("Y Range Max Enabled")]
		[Saved]
		[Bindable]
		public bool YRangeMaxEnabled {
			get { return yRangeMaxEnabled; }
			set {
				// Equals on bools matches !=. Setting false on a new instance changes nothing,
				// because the flag already defaults to false.
				if (!Equals(value, yRangeMaxEnabled)) {
					yRangeMaxEnabled = value;
					NotifyChange("YRangeMaxEnabled");
				}
			}
		}

		[Bindable]
		[Saved]
		[DisplayName("Y Range Min Enabled")]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category")]
		[Editable(EditableType.Yes)]
		public bool YRangeMinEnabled {
			get { return yRangeMinEnabled; }
			set {
				if (!Equals(value, yRangeMinEnabled)) {
					yRangeMinEnabled = value;
					NotifyChange("YRangeMinEnabled");
				}
			}
		}

		[Editable(EditableType.Yes)]
		[Saved]
		[DisplayName("Y Range Min")]
		[Bindable]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMin_Category")]
		public int YRangeMin {
			get { return yRangeMin; }
			set {
				// On a new instance, YRangeMin = 0 raises no notification because the field is
				// already 0. YRangeMin = -10 stores the value and notifies "YRangeMin".
				if (!Equals(value, yRangeMin)) {
					yRangeMin = value;
					NotifyChange("YRangeMin");
				}
			}
		}

		[Editable(EditableType.Yes)]
		[Bindable]
		[Saved]
		[DisplayName("Y Range Max")]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMax_Category")]
		public int YRangeMax {
			get { return yRangeMax; }
			set {
				if (!Equals(value, yRangeMax)) {
					yRangeMax = value;
					NotifyChange("YRangeMax");
				}
			}
		}

		[Editable(EditableType.Yes)]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabel_Category")]
		[Saved]
		[Bindable]
		[DisplayName("X Axis Label")]
		public string XLabel {
			get { return xLabel; }
			set {
				// Equals works on null strings as well as on values, so setting null over null
				// raises no notification.
				if (!Equals(value, xLabel)) {
					xLabel = value;
					NotifyChange("XLabel");
				}
			}
		}

		[Editable(EditableType.Yes)]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabel_Category")]
		[DisplayName("Y Axis Label")]
		[Bindable]
		[Saved]
		public string YLabel {
			get { return yLabel; }
			set {
				if (value != yLabel) {
					yLabel = value;
					NotifyChange("YLabel");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabelVisible_Category")]
		[DisplayName("Y Axis Label Visible")]
		[Saved]
		[Bindable]
		[Editable(EditableType.Yes)]
		public bool YLabelVisible {
			get { return yLabelVisible; }
			set {
				// The visibility flags are kept separate from the label text, so hiding a label
				// keeps its text for later display.
				if (!Equals(value, yLabelVisible)) {
					yLabelVisible = value;
					NotifyChange("YLabelVisible");
				}
			}
		}

		[Editable(EditableType.Yes)]
		[Saved]
		[DisplayName("X Axis Label Visible")]
		[Bindable]
		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabelVisible_Category")]
		public bool XLabelVisible {
			get { return xLabelVisible; }
			set {
				if (!Equals(value, xLabelVisible)) {
					xLabelVisible = value;
					NotifyChange("XLabelVisible");
				}
			}
		}

		/// <summary>
		/// The constructor is protected, so only derived chart proxies can create an instance. The
		/// strings start as null and the flags and limits start at their defaults.
		/// </summary>
		protected CjsLinearBaseChartProxy() {
		}
	}
}
