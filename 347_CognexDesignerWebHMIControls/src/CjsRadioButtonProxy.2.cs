/*
 * Designer-side proxy for a web HMI radio button that holds the control's checked state, colors,
 * border, text layout and group name as properties. Each setter compares the new value with its
 * backing field. Only on a change does it store the value and call NotifyChange with the
 * property's name, so assigning the same value again raises no notification. The attributes mark
 * every property as bindable and saved and as not editable. Only Checked is also published as an
 * optional tag.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls {
    /// <devdoc>
    ///  Class that represents the ICON Proxy for the RadioButton Control
    /// </devdoc>
	[TypeName("CjsRadioButton"),
	DefaultComponentName("RadioButton"),
	DescriptionAttribute(typeof(ControlResources), "CjsRadioButtonProxy_Description"), 
	DisplayName("RadioButton"),
	Category("Controls")]
	public partial class CjsRadioButtonProxy : CjsControlWithFontProxy
    {

		#region Public Constructor

		/// <summary>
		/// Adds nothing to the base constructor; every property starts at whatever its backing
		/// field holds.
		/// </summary>
		public CjsRadioButtonProxy()   
		{
		}
		#endregion Public Constructor

		#region properties

		/// <summary>
		/// Unlike the other properties, this one carries Published(TagCreationOption.Optional), so
		/// it is the only one exposed for tag creation.
		/// </summary>
		[DisplayName("Checked"),
		Editable(false),
		Bindable, Saved, Published(TagCreationOption.Optional),
		Category(typeof(ControlResources),"CjsRadioButtonProxy_Props_Checked_Category")]
		public bool Checked {
			get { return _checked; }
			set {
				// Setting Checked to true twice in a row stores and notifies once; the second call
				// fails this test and does nothing.
				if (!_checked.Equals(value)) {
					_checked = value;

					// The string must match the property name exactly, as it does in every setter
					// here.
					NotifyChange("Checked");
				}
			}
		}        

		[DisplayName("Mark Color"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources),"CjsRadioButtonProxy_Props_MarkColor_Category")]
		public CjsColor MarkColor {
			get { return _checkColor; }
			set {
				// object.Equals accepts null on either side, so setting a null color to null
				// raises nothing and no exception is thrown.
				if (!object.Equals(value, _checkColor)) {
					_checkColor = value;

					NotifyChange("MarkColor");
				}
			}
		}


		[DisplayName("Circle Border Color"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBorderColor_Category")]
		public CjsColor CircleBorderColor {
			get { return _circleBorderColor; }
			set {
				if (!object.Equals(value, _circleBorderColor)) {
					_circleBorderColor = value;

					NotifyChange("CircleBorderColor");
				}
			}
		}

		[DisplayName("Circle Background Color"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_CircleBackgroundColor_Category")]
		public CjsColor CircleBackgroundColor {
			get { return _circleBackgroundColor; }
			set {
				if (!object.Equals(value, _circleBackgroundColor)) {
					_circleBackgroundColor = value;

					NotifyChange("CircleBackgroundColor");
				}
			}
		}

		[DisplayName("Text To Right"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextToRight_Category")]
		public bool TextToRight {
			get { return _textToRight; }
			set {
				// Either value is accepted; the setter only stores it and notifies.
				if (!_textToRight.Equals(value)) {
					_textToRight = value;
					
					NotifyChange("TextToRight");
				}
			}
		}

		[DisplayName("Border Style"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderStyle_Category")]
		public CjsBorderStyle BorderStyle {
			get { return _borderStyle; }
			set {
				if (!_borderStyle.Equals(value)) {
					_borderStyle = value;

					NotifyChange("BorderStyle");
				}
			}
		}

		[DisplayName("Border Size"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_BorderSize_Category")]
		public int BorderSize {
			get { return _borderSize; }
			set {
				// No range check is made, so zero or negative sizes are stored and notified like
				// any other change.
				if (_borderSize != value) {
					_borderSize = value;

					NotifyChange("BorderSize");
				}
			}
		}

		[DisplayName("Text"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_Text_Category")]
		public string Text {
			get { return _text; }
			set {
				// Null and the empty string compare unequal here, so switching between them counts
				// as a change and notifies.
				if (!object.Equals(value, _text)) {
					_text = value;

					NotifyChange("Text");
				}
			}
		}

		[DisplayName("Font Size"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_FontSize_Category")]
		public int FontSize {
			// The public name FontSize maps to the field _textFontSize, and the notification uses
			// FontSize.
			get { return _textFontSize; }
			set {
				if (!_textFontSize.Equals(value)) {
					_textFontSize = value;

					NotifyChange("FontSize");
				}
			}
		}

		[DisplayName("Text Alignment"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextAlignment_Category")]
		public CjsTextAlignment TextAlignment {
			get { return _textAlignment; }
			set {
				if (!_textAlignment.Equals(value)) {
					_textAlignment = value;

					NotifyChange("TextAlignment");
				}
			}
		}

		[DisplayName("Text Padding"),
		Editable(false),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_TextPadding_Category")]
		public int TextPadding {
			get { return _textPadding; }
			set {
				// Like BorderSize, any int is accepted without validation.
				if (_textPadding != value) {
					_textPadding = value;

					NotifyChange("TextPadding");
				}
			}
		}

		[Editable(false),
		DisplayName("Group Name"),
		Bindable, Saved,
		Category(typeof(ControlResources), "CjsRadioButtonProxy_Props_GroupName_Category")]
		public string GroupName {
			get { return _radioButtonGroupName; }
			set {
				// The group name is only stored and announced here; no grouping of buttons happens
				// in this class.
				if (!object.Equals(value, _radioButtonGroupName)) {
					_radioButtonGroupName = value;

					NotifyChange("GroupName");
				}
			}
		}
		#endregion
    }
}
