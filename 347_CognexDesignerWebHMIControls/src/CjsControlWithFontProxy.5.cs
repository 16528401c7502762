/*
 * Holds the font settings shared by derived control proxies: size, family, color, text alignment
 * and bold. Each value lives in a private field and is exposed through a property. The setter
 * compares the new value with the stored one using static object.Equals. It calls NotifyChange
 * with the property's name only when the two differ, so assigning an equal value raises nothing.
 * The attributes mark each property as saved, bindable and not editable, and group it under a
 * resource-based category.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls;

[TypeName("CjsControlWithFont")]
[Category("parse_error")]
[Description(typeof(ControlResources), "CjsControlWithFontProxy_Description")]
[DisplayName("parse_error")]
public abstract class CjsControlWithFontProxy : CjsControlBaseProxy
{
	/// <summary>
	/// The AccessedThroughProperty name must match the property exactly, and the same string is
	/// what the setter passes to NotifyChange.
	/// </summary>
	[AccessedThroughProperty("FontSize")]
	private int fontSize;

	[AccessedThroughProperty("FontFamily")]
	private string fontFamily;

	[AccessedThroughProperty("FontColor")]
	private CjsColor fontColor;

	[AccessedThroughProperty("TextAlignment")]
	private CjsTextAlignment textAlignment;

	[AccessedThroughProperty("Bold")]
	private bool bold;

	protected CjsControlWithFontProxy()
	{
	}

	[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontSize_Category", null)]
	[Editable(false)]
	[DisplayName("Font Size")]
	[Saved]
	[Bindable]
	public virtual int FontSize
	{
		get
		{
			return fontSize;
		}
		set
		{
			// The value is boxed for the comparison: setting 12 when fontSize is already 12
			// returns early and sends no notification.
			if (!Equals(value, fontSize))
			{
				fontSize = value;
				NotifyChange("FontSize");
			}
		}
	}

	[Editable(false)]
	[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontFamily_Category", null)]
	[TypeEditor("webhmi_filteredcomboboxeditor", new object[] { typeof(SafeFontsProvider) })]
	[Saved]
	[DisplayName("Font Family")]
	[Bindable]
	public string FontFamily
	{
		get
		{
			return fontFamily;
		}
		set
		{
			// A null assigned over null counts as equal and sends nothing, and two different
			// strings with the same characters also compare equal.
			if (!Equals(value, fontFamily))
			{
				fontFamily = value;
				NotifyChange("FontFamily");
			}
		}
	}

	[Editable(false)]
	[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_FontColor_Category", null)]
	[Saved]
	[Bindable]
	[DisplayName("Font Color")]
	public virtual CjsColor FontColor
	{
		get
		{
			return fontColor;
		}
		set
		{
			if (!Equals(value, fontColor))
			{
				fontColor = value;
				NotifyChange("FontColor");
			}
		}
	}

	[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_TextAlignment_Category", null)]
	[Editable(false)]
	[Saved]
	[Bindable]
	[DisplayName("Text Alignment")]
	public virtual CjsTextAlignment TextAlignment
	{
		get
		{
			return textAlignment;
		}
		set
		{
			if (!Equals(value, textAlignment))
			{
				textAlignment = value;
				NotifyChange("TextAlignment");
			}
		}
	}

	[Category(typeof(ControlResources), "CjsControlWithFontProxy_Props_Bold_Category", null)]
	[Saved]
	[DisplayName("Bold")]
	[Editable(false)]
	[Bindable]
	public bool Bold
	{
		get
		{
			return bold;
		}
		set
		{
			if (!Equals(value, bold))
			{
				bold = value;
				NotifyChange("Bold");
			}
		}
	}
}
