/*
 * Declares the axis settings shared by linear chart proxies: the X axis column, Y range limits
 * with their enable flags, and axis label texts with visibility flags. The class is abstract, so
 * only derived chart proxies are instantiated. Every property follows one pattern: the setter
 * compares with Object.Equals, writes the backing field and calls the inherited NotifyChange only
 * on a real change. The key passed to NotifyChange is a string of the form
 * CjsLinearBaseChart_PropertyName_ followed by the property name, not the bare property name, so
 * code reacting to these notifications has to match on those keys.
 */
using System;
using Cognex.ServiceLocator;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DescriptionAttribute(typeof(ControlResources), "CjsLinearBaseChartProxy_Description")]
	
    [TypeName("CjsLinearBaseChart")]
	[Category("parse_error")]
	[DisplayName("parse_error")]
	public abstract partial class CjsLinearBaseChartProxy : CjsChartProxy
	{
		private string m_xAxis;
		/// <summary>
		/// Each enable flag pairs with a limit field, but the shown code stores the two
		/// independently and never consults the flag when a limit is set.
		/// </summary>
		private bool m_yRangeMaxEnabled;
		private bool m_yRangeMinEnabled;
		private int m_yRangeMin;
		private int m_yRangeMax;
		private string m_xLabel;
		private string m_yLabel;
		private bool m_yLabelVisible;
		private bool m_xLabelVisible;

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XAxis_Category")]
		[DisplayName("X Axis Column")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public string XAxis
		{
			get 
			{ 
				return (string)m_xAxis;
			}
			set
			{
				// Strings compare by content here, so reassigning identical column text, or null
				// over null, raises no notification.
				if (!Object.Equals(value, m_xAxis))
				{
					m_xAxis= value;
					// Listeners receive this prefixed key rather than "XAxis".
					NotifyChange("CjsLinearBaseChart_PropertyName_XAxis");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category")]
		[DisplayName("Y Range Max Enabled")]
		[Editable(EditableMode.Always)]
		[Saved]
        [Bindable]
		public bool YRangeMaxEnabled
		{
			get
			{
				return m_yRangeMaxEnabled;
			}
			set
			{
				if (!Object.Equals(value, m_yRangeMaxEnabled))
				{
					m_yRangeMaxEnabled = value;
					// This flag's notification is separate from YRangeMax's, so changing both
					// sends two notifications, in the order they are assigned.
					NotifyChange("CjsLinearBaseChart_PropertyName_YRangeMaxEnabled");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category")]
		[DisplayName("Y Range Min Enabled")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public bool YRangeMinEnabled
		{
			get
			{
				return m_yRangeMinEnabled;
			}
			set
			{
				if (!Object.Equals(value, m_yRangeMinEnabled))
				{
					m_yRangeMinEnabled = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_YRangeMinEnabled");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMin_Category")]
		[DisplayName("Y Range Min")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public int YRangeMin
		{
			get
			{
				return m_yRangeMin;
			}
			set
			{
				// Any int is accepted, including one above YRangeMax; for example, setting 100
				// when the field is 100 stores nothing and notifies nothing, while setting 101
				// stores it and notifies once.
				if (!Object.Equals(value, m_yRangeMin))
				{
					m_yRangeMin = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_YRangeMin");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMax_Category")]
		[DisplayName("Y Range Max")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public int YRangeMax
		{
			get
			{
				return m_yRangeMax;
			}
			set
			{
				if (!Object.Equals(value, m_yRangeMax))
				{
					m_yRangeMax = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_YRangeMax");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabel_Category")]
		[DisplayName("X Axis Label")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public string XLabel
		{
			get
			{
				return (string)m_xLabel;
			}
			set
			{
				if (!Object.Equals(value, m_xLabel))
				{
					m_xLabel = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_XLabel");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabel_Category")]
		[DisplayName("Y Axis Label")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public string YLabel
		{
			get
			{
				return (string)m_yLabel;
			}
			set
			{
				if (!Object.Equals(value, m_yLabel))
				{
					m_yLabel = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_YLabel");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabelVisible_Category")]
		[DisplayName("Y Axis Label Visible")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public bool YLabelVisible
		{
			get
			{
				return m_yLabelVisible;
			}
			set
			{
				// Bool values are boxed for Object.Equals and compared by value, so setting false
				// when the field is already false changes nothing.
				if (!Object.Equals(value, m_yLabelVisible))
				{
					m_yLabelVisible = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_YLabelVisible");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabelVisible_Category")]
		[DisplayName("X Axis Label Visible")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public bool XLabelVisible
		{
			get
			{
				return m_xLabelVisible;
			}
			set
			{
				if (!Object.Equals(value, m_xLabelVisible))
				{
					m_xLabelVisible = value;
					NotifyChange("CjsLinearBaseChart_PropertyName_XLabelVisible");
				}
			}
		}
    }
}
