/*
 * Holds the state shared by chart proxies: the visible columns, the data set to chart, whether a
 * legend is shown and the font color. Each property is saved, bindable and editable and follows
 * one pattern. Its setter compares the new value with the field through object.Equals and, only on
 * a difference, stores it and calls NotifyChange with the property's name. The class is abstract
 * with a protected constructor, so only derived chart proxies are ever created.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), "CjsChartProxy_Description")]
	[TypeName("CjsChart")]
	[DisplayName("parse_error")]
	[Category("parse_error")]
	public abstract class CjsChartProxy : CjsControlBaseProxy
	{
		private string mVisibleColumns;

		private DataSet mContent;

		private bool mShowLegend;

		private CjsColor mFontColor;

		[Saved]
		[DisplayName("Visible Columns")]
		[Bindable]
		[Editable(true)]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_VisibleColumns_Category")]
		public string VisibleColumns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mVisibleColumns;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				string @string = value;
				// Assigning null while the field is already null sends no notice, because
				// object.Equals treats two nulls as equal.
				if (!object.Equals(@string, this.mVisibleColumns))
				{
					this.mVisibleColumns = @string;
					this.NotifyChange("VisibleColumns");
				}
			}
		}

		/// <summary>
		/// Content is also published with the CreateNewTags option and an empty name list, and its
		/// type editor key is "webhmi_disabled" with no arguments.
		/// </summary>
		[TypeEditor("webhmi_disabled", new object[] { })]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_Content_Category")]
		[Saved]
		[PublishedAttribute(TagCreationOption.CreateNewTags, new string[]
		{
		})]
		[Bindable]
		[Editable(true)]
		[DisplayName("Content")]
		public DataSet Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mContent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				DataSet dataSet = value;
				// Reassigning the same DataSet instance after changing its contents in place
				// counts as equal, so this setter sends no Content notice for it.
				if (!object.Equals(dataSet, this.mContent))
				{
					this.mContent = dataSet;
					this.NotifyChange("Content");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsChartProxy_Props_ShowLegend_Category")]
		[Bindable]
		[Saved]
		[DisplayName("Show Legends")]
		[Editable(true)]
		public bool ShowLegend
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mShowLegend;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The bools are compared by value, so setting true over true does nothing.
				if (!object.Equals(value, this.mShowLegend))
				{
					this.mShowLegend = value;
					this.NotifyChange("ShowLegend");
				}
			}
		}

		[DisplayName("Font Color")]
		[Editable(true)]
		[Bindable]
		[Saved]
		[Category(typeof(ControlResources), "CjsChartProxy_Props_FontColor_Category")]
		public virtual CjsColor FontColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mFontColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				CjsColor cjsColor = value;
				if (!object.Equals(cjsColor, this.mFontColor))
				{
					this.mFontColor = cjsColor;
					this.NotifyChange("FontColor");
				}
			}
		}

		/// <summary>
		/// Protected, so only derived proxies can call it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CjsChartProxy()
		{
		}
	}
}
