/*
 * Describes a page-container control whose only state of its own is a page name. Every other
 * property here re-declares a base member with new so it can carry its own attributes, and it
 * reads and writes through base, so storage stays in the base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[Description(typeof(ControlResources), nameof(ControlResources.CjsPageContainerProxy_Description))]
	[DisplayName("Page Control")]
	[DefaultComponentName("PageControl")]
	[TypeName("CjsPageContainer")]
	[Category("Controls")]
	public class CjsPageContainerProxy : CjsContainerProxy
	{
		private string _pageName;

		[Bindable]
		[Saved]
		public new double Rotation
		{
			get { return base.Rotation; }
			set { base.Rotation = value; }
		}

		public CjsPageContainerProxy()
			: base()
		{
		}

		[Editable]
		[Bindable]
		[TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.WebPageNameProvider), typeof(WebPage))]
		[Saved]
		[DisplayName("Page Name")]
		[Category(typeof(ControlResources), "CjsPageContainerProxy_Props_PageName_Category")]
		[Published]
		public string PageName
		{
			get { return _pageName; }

			set
			{
				// Strings compare by content and two nulls compare equal, so entering the same
				// name again raises no change notice.
				if (!Equals(value, _pageName))
				{
					_pageName = value;
					NotifyChange($"{nameof(PageName)}");
				}
			}
		}

		[Bindable]
		[Saved]
		public new CjsColor BackgroundColor
		{
			get { return base.BackgroundColor; }
			set { base.BackgroundColor = value; }
		}

		[Bindable]
		[Saved]
		public new CjsBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		[Bindable]
		[Saved]
		public new virtual int BorderSize
		{
			get { return base.BorderSize; }
			set { base.BorderSize = value; }
		}

		[Saved]
		[Bindable]
		public new virtual CjsColor BorderColor
		{
			get { return base.BorderColor; }
			set { base.BorderColor = value; }
		}

		[Bindable]
		[Saved]
		public new int CornerRadius
		{
			get { return base.CornerRadius; }
			set { base.CornerRadius = value; }
		}

		/// <summary>
		/// CornerRadiusUnit is saved but, unlike the other re-declared properties, is not marked
		/// Bindable.
		/// </summary>
		[Saved]
		public new CjsCornerRadiusUnit CornerRadiusUnit
		{
			get { return base.CornerRadiusUnit; }
			set { base.CornerRadiusUnit = value; }
		}

		[Saved]
		[Bindable]
		public new bool DropShadow
		{
			get { return base.DropShadow; }
			set { base.DropShadow = value; }
		}

		[Bindable]
		[Saved]
		public new string ToolTip
		{
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}
	}
}
