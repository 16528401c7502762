using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsLabel")]
	[DefaultComponentName("Label")]
	[Category("Controls")]
	[Description(typeof(ControlResources), "CjsLabelProxy_Description")]
	[DisplayName("Label")]
	public partial class CjsLabelProxy : CjsControlWithFontProxy
	{
		[DisplayName("Text")]
		[CategoryAttribute(typeof(ControlResources), "CjsLabelProxy_Props_Text_Category")]
		[Editable()]
		[Saved, Bindable]
		public string Text
		{
			get	{ return text;}
			set	
			{
				if (!Object.Equals(value, text))
				{
					text = value;
					NotifyChange("Text");
				}
			}
		}

		// FontSize
		[DisplayName("Font Size")]
		[CategoryAttribute(typeof(ControlResources), "CjsLabelProxy_Props_FontSize_Category")]
		[Editable()]
		[Saved, Bindable]
		public override int FontSize
		{
			get { return fontSize; }
			set
			{
				if (!Object.Equals(value, fontSize))
				{
					fontSize = value;
					NotifyChange(nameof(FontSize));
				}
			}
		}

		// BorderSize 
		[DisplayName("Border Size")]
		[CategoryAttribute(typeof(ControlResources), "CjsLabelProxy_Props_BorderSize_Category")]
		[Editable()]
		[Saved, Bindable]
		public override int BorderSize
		{
			get { return borderSize; }
			set
			{
				if (!Object.Equals(value, borderSize))
				{
					borderSize = value;
					NotifyChange(nameof(BorderSize));
				}
			}
		}

		// BorderColor
		[DisplayName("Border Color")]
		[CategoryAttribute(typeof(ControlResources), "CjsLabelProxy_Props_BorderColor_Category")]
		[Editable()]
		[Saved, Bindable]
		public override CjsColor BorderColor
		{
			get { return borderColor; }
			set
			{
				if (!Object.Equals(value, borderColor))
				{
					borderColor = value;
					NotifyChange("BorderColor");
				}
			}
		}

		// Text Alignment
		[DisplayName("Text Alignment")]
		[CategoryAttribute(typeof(ControlResources), "CjsLabelProxy_Props_TextAlignment_Category")]
		[Editable()]
		[Saved, Bindable]
		public override CjsTextAlignment TextAlignment
		{
			get { return textAlignment; }
			set
			{
				if (!Object.Equals(value, textAlignment))
				{
					textAlignment = value;
					NotifyChange("TextAlignment");
				} 
			}
		}
	}
}
