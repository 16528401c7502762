/*
 * Describes a data table control proxy that adds two published, saved properties to the table
 * base: an auto-scroll flag and the tabular content. Each one calls NotifyChange only when the
 * assigned value differs from the stored one. Readonly is re-declared only to attach the Saved
 * attribute, while its storage stays in the base.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls;

[Description(typeof(ControlResources), "CjsDataTableProxy_Description")]
[DefaultComponentName("DataTable")]
[TypeName("CjsDataTable")]
[Category("Data Display")]
[DisplayName("Data Table")]
public class CjsDataTableProxy : CjsTableBaseProxy
{
	[AccessedThroughProperty("AutoScroll")]
	private bool autoScroll;

	[AccessedThroughProperty("Content")]
	private ITabularData content;

	[Editable(false)]
	[Published(TagCreationOption.CreateTags, new string[] { })]
	[DisplayName("AutoScroll")]
	[Category(typeof(ControlResources), "CjsDataTableProxy_Props_AutoScroll_Category", null)]
	[Saved]
	[Bindable]
	public bool AutoScroll
	{
		get
		{
			return autoScroll;
		}
		set
		{
			if (!Equals(value, autoScroll))
			{
				autoScroll = value;
				NotifyChange("AutoScroll");
			}
		}
	}

	[Category(typeof(ControlResources), "CjsDataTableProxy_Props_Content_Category", null)]
	[DisplayName("Content")]
	[Published(TagCreationOption.CreateTags, new string[] { })]
	[Bindable]
	[Editable(false)]
	[Saved]
	[TypeEditor("webhmi_disabled", new object[] { })]
	public ITabularData Content
	{
		get
		{
			return content;
		}
		set
		{
			// Assigning the same content instance again, or null when it is already null, sends no
			// notification.
			if (!Equals(value, content))
			{
				content = value;
				NotifyChange("Content");
			}
		}
	}

	/// <summary>
	/// Hides the inherited member; both get and set forward to base.Readonly.
	/// </summary>
	[Saved]
	public bool Readonly
	{
		get
		{
			return base.Readonly;
		}
		set
		{
			base.Readonly = value;
		}
	}

	public CjsDataTableProxy()
	{
	}
}
