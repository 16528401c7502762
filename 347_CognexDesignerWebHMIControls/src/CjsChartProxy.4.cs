/*
 * Abstract base for chart control proxies. It holds which columns are visible, the data set to
 * chart, whether a legend is shown, and a font colour. Each setter compares the incoming value
 * with its backing field. Only when they differ does it store the value and call NotifyChange with
 * the property's name, so assigning an equal value again raises no notification.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), "CjsChartProxy_Description"), TypeName("CjsChart"), DisplayName("parse_error"), Category("parse_error")]
	public abstract class CjsChartProxy : CjsControlBaseProxy
	{
		private string m_VisibleColumns;
		private DataSet m_Content;
		private bool m_ShowLegend;
		private CjsColor m_FontColor;

		[Saved, Bindable]
		[Editable(EditableTypes.None)]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_VisibleColumns_Category")]
		[DisplayName("Visible Columns")]
		public string VisibleColumns
		{
			get => this.m_VisibleColumns;
			set
			{
				if (!Equals(value, m_VisibleColumns))
				{
					m_VisibleColumns = value;
					NotifyChange("VisibleColumns");
				}
			}
		}


		[Saved, Bindable]
		[Editable(EditableTypes.None)]
		[DisplayName("Content")]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_Content_Category")]
		[TypeEditor("webhmi_disabled")]
		[Published(TagCreationOption.Automatic)]
		public DataSet Content
		{
			get => this.m_Content;
			set
			{
				if (!Equals(value, m_Content))
				{
					m_Content = value;
					NotifyChange("Content");
				}
			}
		}

		[Saved, Bindable]
		[Editable(EditableTypes.None)]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_ShowLegend_Category")]
		[DisplayName("Show Legends")]
		public bool ShowLegend
		{
			get => this.m_ShowLegend;
			set
			{
				// Both bools are boxed for static Equals, so assigning true over true returns
				// before NotifyChange.
				if (!Equals(value, m_ShowLegend))
				{
					m_ShowLegend = value;
					NotifyChange("ShowLegend");
				}
			}
		}

		[Saved, Bindable]
		[Editable(EditableTypes.None)]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_FontColor_Category")]
		[DisplayName("Font Color")]
		public virtual CjsColor FontColor
		{
			get => this.m_FontColor;
			set
			{
				if (!Equals(value, m_FontColor))
				{
					m_FontColor = value;
					NotifyChange("FontColor");
				}
			}
		}

        /// <summary>
        /// Protected because the class is abstract; only derived chart proxies call it.
        /// </summary>
        protected CjsChartProxy()
		{
		}
	}
}
