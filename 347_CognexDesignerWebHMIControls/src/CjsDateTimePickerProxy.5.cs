/*
 * Describes a date-time entry control proxy that inherits the font properties and adds a
 * published, saved Format and Value. Both setters compare the new value with the stored field
 * using static object.Equals. They call NotifyChange with the property name only when the value
 * changes.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls;

[DefaultComponentName("DateTimeEntry")]
[Description(typeof(ControlResources), "CjsDateTimePickerProxy_Description")]
[TypeName("CjsDateTimePicker")]
[Category("User Inputs")]
[DisplayName("Date Time Entry")]
public class CjsDateTimePickerProxy : CjsControlWithFontProxy
{
	[AccessedThroughProperty("Format")]
	private CjsDateTimeFormat format;

	/// <summary>
	/// This field backs Value under a different name, so if Value is renamed, the
	/// AccessedThroughProperty string and the NotifyChange argument must change with it.
	/// </summary>
	[AccessedThroughProperty("Value")]
	private CjsDateTime dateTimeValue;

	[Saved]
	[Bindable]
	[Editable(false)]
	[Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Format_Category", null)]
	[Published(TagCreationOption.CreateTags, new string[] { })]
	[DisplayName("Format")]
	public CjsDateTimeFormat Format
	{
		get
		{
			return format;
		}
		set
		{
			if (!Equals(value, format))
			{
				format = value;
				NotifyChange("Format");
			}
		}
	}

	[Published(TagCreationOption.CreateTags, new string[] { })]
	[Bindable]
	[Saved]
	[Editable(false)]
	[DisplayName("Value")]
	[Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Value_Category", null)]
	public CjsDateTime Value
	{
		get
		{
			return dateTimeValue;
		}
		set
		{
			if (!Equals(value, dateTimeValue))
			{
				dateTimeValue = value;
				NotifyChange("Value");
			}
		}
	}

	public CjsDateTimePickerProxy()
	{
	}
}
