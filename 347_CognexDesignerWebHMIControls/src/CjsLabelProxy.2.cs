/*
 * A designer-side proxy for a label control. It keeps the label's text, font size, border size and
 * color, text alignment and icon in private fields. Each setter writes its field and raises
 * NotifyChange with the property's name only when the new value differs, so listeners get one
 * notification per real change and none for a repeated assignment. The attributes mark every
 * property as saved, editable and bindable, and give each a display name and a category looked up
 * in ControlResources.
 */
using Cognex.Designer.Core;
namespace Cognex.Designer.WebHMI.Controls {
	[Description(typeof(ControlResources), "CjsLabelProxy_Description")]
	[Category("Controls")]
	[TypeName("CjsLabel")]
	[DefaultComponentName("Label")]
	[DisplayName("Label")]
	public class CjsLabelProxy : CjsControlWithFontProxy {
		private string text;
		private int fontSize;
		private int borderSize;
		private CjsColor borderColor;
		private CjsTextAlignment textAlignment;

		[DisplayName("Text")]
		[Saved]
		[Category(typeof(ControlResources), "CjsLabelProxy_Props_Text_Category")]
		[Editable(true)]
		[Bindable]
		public virtual string Text {
			get { return text; }
			set {
				// String != compares contents, so assigning an equal string or null over null
				// leaves the field unchanged and raises no notification.
				if (value != text) {
					text = value;
					NotifyChange("Text");
				}
			}
		}

		[Bindable]
		[Saved]
		[Editable(true)]
		[DisplayName("Font Size")]
		[Category(typeof(ControlResources), "CjsLabelProxy_Props_FontSize_Category")]
		public override int FontSize {
			get { return fontSize; }
			set {
				// Equals on two ints gives the same result as !=. For example, setting 12 when
				// fontSize is already 12 skips the notification.
				if (!Equals(value,fontSize)) {
					fontSize = value;
					NotifyChange("FontSize");
				}
			}
		}

		[Saved]
		[Editable(true)]
		[Bindable]
		[Category(typeof(ControlResources), "CjsLabelProxy_Props_BorderSize_Category")]
		[DisplayName("Border Size")]
		public override int BorderSize {
			get { return borderSize; }
			set {
				if (value != borderSize) {
					borderSize = value;
					NotifyChange("BorderSize");
				}
			}
		}

		[DisplayName("Border Color")]
		[Category(typeof(ControlResources), "CjsLabelProxy_Props_BorderColor_Category")]
		[Editable(true)]
		[Bindable]
		[Saved]
		public override CjsColor BorderColor {
			get { return borderColor; }
			set {
				if (!Equals(value, borderColor)) {
					borderColor = value;
					NotifyChange("BorderColor");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsLabelProxy_Props_TextAlignment_Category")]
		[Editable(true)]
		[Saved]
		[DisplayName("Text Alignment")]
		[Bindable]
		public override CjsTextAlignment TextAlignment {
			get { return textAlignment; }
			set {
				if (!Equals(value, textAlignment)) {
					textAlignment = value;
					NotifyChange("TextAlignment");
				}
			}
		}

		private string icon;

		/// <summary>Icon of the label (kept as given, like the other copies' icon); 347's run status control overrides it.</summary>
		[Editable(true), Bindable(true), TypeEditor("webhmi_filteredcomboboxeditor", typeof(DataProviders.ResourceProvider)), Category(typeof(ControlResources), "CjsControlWithFontAndIconProxy_Props_Icon_Category"), DisplayName("Icon"), Saved]
		public virtual string Icon {
			get => icon;
			// The early return keeps an equal value from raising a notification. The notified name
			// matches the property name.
			set { if (Equals(value, icon)) return; icon = value; NotifyChange("Icon"); }
		}

		/// <summary>
		/// No field is set here, so text and icon start as null and the sizes start as 0 until the
		/// designer or a binding assigns them.
		/// </summary>
		public CjsLabelProxy() {
		}
	}
}
