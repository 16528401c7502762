/*
 * Exposes a label control's text, font size, border size, border color and text alignment as
 * designer properties, each marked by attributes as editable, saved and bindable. Each setter
 * stores the new value in its backing field and calls the inherited NotifyChange with the
 * property's own name only when the value differs, so assigning the current value raises nothing.
 * FontSize, BorderSize, BorderColor and TextAlignment override members of CjsControlWithFontProxy,
 * while Text is declared here.
 */
using System;
using Cognex.ServiceLocator;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DefaultComponentName("Label")]
	[TypeName("CjsLabel")]
	[Category("Controls")]
	[DisplayName("Label")]
	[Description(typeof(ControlResources), "CjsLabelProxy_Description")]	
	public class CjsLabelProxy : CjsControlWithFontProxy
	{
		private string m_text;
		private int m_fontsize;
		private int m_borderSize;
		private CjsColor m_borderColor;
		private CjsTextAlignment m_textAlignment;

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_Text_Category")]
		[DisplayName("Text")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public string Text
		{
			get 
			{ 
				return (string)m_text;
			}
			set
			{
				// Object.Equals compares strings by content, so assigning an equal string, or null
				// when the field is already null, sends no change notification.
				if (!Object.Equals(value, m_text))
				{
					m_text = value;
					NotifyChange("Text");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_FontSize_Category")]
		[DisplayName("Font Size")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public override int FontSize
		{
			get
			{
				return m_fontsize;
			}
			set
			{
				// The int values are boxed for Object.Equals but compared by value; setting 12
				// when the field already holds 12 leaves both the field and any listeners
				// untouched.
				if (!Object.Equals(value, m_fontsize))
				{
					m_fontsize = value;
					NotifyChange("FontSize");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_BorderSize_Category")]
		[DisplayName("Border Size")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public override int BorderSize
		{
			get
			{
				return m_borderSize;
			}
			set
			{
				if (!Object.Equals(value, m_borderSize))
				{
					m_borderSize = value;
					NotifyChange("BorderSize");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_BorderColor_Category")]
		[DisplayName("Border Color")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public override CjsColor BorderColor
		{
			get 
			{ 
				return (CjsColor)m_borderColor;
			}
			set
			{
				if (!Object.Equals(value, m_borderColor))
				{
					m_borderColor = value;
					NotifyChange("BorderColor");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_TextAlignment_Category")]
		[DisplayName("Text Alignment")]
		[Editable(EditableMode.Always)]
		[Saved]
		[Bindable]
		public override CjsTextAlignment TextAlignment
		{
			get 
			{ 
				return (CjsTextAlignment)m_textAlignment;
			}
			set
			{
				if (!Object.Equals(value, m_textAlignment))
				{
					m_textAlignment = value;
					NotifyChange("TextAlignment");
				}
			}
		}
	}
}
