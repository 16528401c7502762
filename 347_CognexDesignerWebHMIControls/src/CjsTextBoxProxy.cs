/*
 * Represents a text box control in the designer, holding its text, password flag and maximum
 * length plus its own font size, border and alignment values. Each setter writes its private field
 * and calls NotifyChange with the property name only when object.Equals finds the new value
 * different from the stored one. Four properties override members of CjsControlWithFontProxy, so
 * reads and writes through a base-typed reference also reach this class's fields. The
 * AutoTagBindTarget attribute points at Text with type string.
 */
namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;

	[DisplayNameAttribute("Text Box")]
	[TypeName("CjsTextBox")]
	[global::Cognex.Designer.Core.Internal.AutoTagBindTarget("Text Box", true, "Text", typeof(string))]
	[DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Description")]
	[CategoryAttribute("User Inputs")]
	[DefaultComponentName("TextBox")]
	public class CjsTextBoxProxy : CjsControlWithFontProxy
	{
		private string _Text;

		private int _FontSize;

		private int _BorderSize;

		private CjsColor _BorderColor;

		private CjsTextAlignment _TextAlignment;

		private bool _Password;

		private int _MaxLength;

		[PublishedAttribute(global::Cognex.Designer.Core.Tags.TagCreationOption.AsDynamicValue, new string[0])]
		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Text")]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_Text_Category")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				// Text compares by content: a new string equal to the current one raises nothing,
				// while a switch between null and an empty string counts as a change.
				if ((object.Equals(value, this._Text) == false))
				{
					this._Text = value;
					NotifyChange("Text");
				}
			}
		}

		/// <summary>
		/// Overrides FontSize with a backing field of its own, so this getter never reads a value
		/// the base class may keep.
		/// </summary>
		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Font Size")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_FontSize_Category")]
		[EditableAttribute(0)]
		public override int FontSize
		{
			get
			{
				return this._FontSize;
			}
			set
			{
				if ((object.Equals(value, this._FontSize) == false))
				{
					this._FontSize = value;
					NotifyChange("FontSize");
				}
			}
		}

		/// <summary>
		/// BorderSize, BorderColor and TextAlignment follow the same override pattern, each stored
		/// in its own field here.
		/// </summary>
		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Border Size")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_BorderSize_Category")]
		[EditableAttribute(0)]
		public override int BorderSize
		{
			get
			{
				return this._BorderSize;
			}
			set
			{
				if ((object.Equals(value, this._BorderSize) == false))
				{
					this._BorderSize = value;
					NotifyChange("BorderSize");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Border Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_BorderColor_Category")]
		[EditableAttribute(0)]
		public override CjsColor BorderColor
		{
			get
			{
				return this._BorderColor;
			}
			set
			{
				if ((object.Equals(value, this._BorderColor) == false))
				{
					this._BorderColor = value;
					NotifyChange("BorderColor");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Text Alignment")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_TextAlignment_Category")]
		[EditableAttribute(0)]
		public override CjsTextAlignment TextAlignment
		{
			get
			{
				return this._TextAlignment;
			}
			set
			{
				if ((object.Equals(value, this._TextAlignment) == false))
				{
					this._TextAlignment = value;
					NotifyChange("TextAlignment");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Password")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_Password_Category")]
		[EditableAttribute(0)]
		public bool Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				// Only a real change of the flag stores it and notifies "Password".
				if ((object.Equals(value, this._Password) == false))
				{
					this._Password = value;
					NotifyChange("Password");
				}
			}
		}

		/// <summary>
		/// The 0 to 65535 bounds are given only to the editor attribute; the setter itself does not
		/// check them.
		/// </summary>
		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Max Length")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTextBoxProxy_Props_MaxLength_Category")]
		[TypeEditorAttribute("int", 0, 65535)]
		[EditableAttribute(0)]
		public int MaxLength
		{
			get
			{
				return this._MaxLength;
			}
			set
			{
				// Setting 100 when 0 is stored notifies once; a value such as 70000 assigned from
				// code is stored as given.
				if ((object.Equals(value, this._MaxLength) == false))
				{
					this._MaxLength = value;
					NotifyChange("MaxLength");
				}
			}
		}
	}
}
