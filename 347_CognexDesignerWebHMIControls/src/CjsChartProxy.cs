/*
 * Holds the settings that chart controls share: which columns are shown, the data set drawn,
 * whether legends appear, and the text color. Content is bindable and published with automatic tag
 * creation, so the chart's data can be exposed as a tag. Every setter follows one pattern: compare
 * the incoming value with the stored one, return early when they match, otherwise store it and
 * raise a change notice under the property name. FontColor is virtual, so a derived chart may
 * replace its get and set.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
	[DescriptionAttribute(typeof(ControlResources), "CjsChartProxy_Description")]
	[TypeNameAttribute("CjsChart")]
	[DisplayNameAttribute("parse_error")]
	[CategoryAttribute("parse_error")]
	public abstract class CjsChartProxy : CjsControlBaseProxy
	{
		/// <summary>
		/// The visible columns are kept as one string, and the setter accepts any text without
		/// checking its form.
		/// </summary>
		string VisibleColumns_field;
		[BindableAttribute]
		[CategoryAttribute(typeof(ControlResources), "CjsChartProxy_Props_VisibleColumns_Category")]
		[DisplayNameAttribute("Visible Columns")]
		[SavedAttribute]
		[EditableAttribute(0)]
		public string VisibleColumns
		{
			get { return VisibleColumns_field; }
			set
			{
				if (Equals(value, VisibleColumns_field))
					return;

				this.VisibleColumns_field = value;
				NotifyChange("VisibleColumns");
			}
		}

		/// <summary>
		/// Content is the data set the chart draws; it is both bindable and saved with the control.
		/// </summary>
		DataSet Content_field;
		[BindableAttribute]
		[DisplayNameAttribute("Content")]
		[CategoryAttribute(typeof(ControlResources), "CjsChartProxy_Props_Content_Category")]
		[PublishedAttribute(TagCreationOption.Automatic)]
		[TypeEditorAttribute("webhmi_disabled")]
		[SavedAttribute]
		[EditableAttribute(0)]
		public DataSet Content
		{
			get { return Content_field; }
			set
			{
				if (Equals(value, Content_field))
					return;

				this.Content_field = value;
				NotifyChange("Content");
			}
		}

		bool ShowLegend_field;
		[SavedAttribute]
		[DisplayNameAttribute("Show Legends")]
		[BindableAttribute]
		[CategoryAttribute(typeof(ControlResources), "CjsChartProxy_Props_ShowLegend_Category")]
		[EditableAttribute(0)]
		public bool ShowLegend
		{
			get { return ShowLegend_field; }
			set
			{
				if (Equals(value, ShowLegend_field))
					return;

				this.ShowLegend_field = value;
				NotifyChange("ShowLegend");
			}
		}

		CjsColor FontColor_field;
		[SavedAttribute]
		[DisplayNameAttribute("Font Color")]
		[BindableAttribute]
		[CategoryAttribute(typeof(ControlResources), "CjsChartProxy_Props_FontColor_Category")]
		[EditableAttribute(0)]
		public virtual CjsColor FontColor
		{
			get { return FontColor_field; }
			set
			{
				if (Equals(value, FontColor_field))
					return;

				this.FontColor_field = value;
				NotifyChange("FontColor");
			}
		}

		/// <summary>
		/// The constructor is protected and the class abstract, so only derived chart types can be
		/// created.
		/// </summary>
		protected CjsChartProxy() { }
	}
}
