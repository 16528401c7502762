/*
 * Defines the designer-side proxy for a checkbox control, with thirteen state and styling
 * properties, each kept in its own private backing field. Every setter compares the incoming value
 * with the stored one. Only when they differ does it store the value and call the inherited
 * NotifyChange with a string fetched through GetString by a fixed integer id. The constructor does
 * nothing but call InitializeRuntime. Attributes on each property mark it as saved, bindable and
 * editable, and place it in a category whose name is looked up in ControlResources.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// The TypeName attribute ties this proxy to the CjsCheckbox type name, and the Description
	/// text is found in ControlResources by key rather than given inline.
	/// </summary>
	[Category("Controls"), DisplayName("CheckBox"), Description(typeof(ControlResources), "CjsCheckboxProxy_Description"), DefaultComponentName("CheckBox"), TypeName("CjsCheckbox")]
	public class CjsCheckboxProxy : CjsControlWithFontProxy
	{
		/// <summary>
		/// The constructor assigns none of these fields, so each property starts at its type
		/// default: false, zero, null for Text, and the default value of each Cjs type.
		/// </summary>
		private bool _checked;
		private CjsColor _tickColor;
		private CjsColor _boxBorderColor;
		private CjsColor _boxBackgroundColor;
		private bool _boxRounded;
		private bool _textToRight;
		private CjsColor _fontColor;
		private CjsBorderStyle _borderStyle;
		private int _borderSize;
		private string _text;
		private int _fontSize;
		private CjsTextAlignment _textAlignment;
		private int _textPadding;

		/// <summary>
		/// Only calls InitializeRuntime; no field is given a value here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CjsCheckboxProxy() => InitializeRuntime();

		/// <summary>
		/// Checked is the only property in this class with a Published attribute, given
		/// TagCreationOption.All and an empty string array.
		/// </summary>
		[DisplayName("Checked")]
		[Published(TagCreationOption.All, new string[]
		{
		})]
		[Bindable]
		[Saved]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Checked_Category")]
		[Editable(0)]
		public bool Checked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _checked;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Equals here is the static object.Equals, so the two bools are boxed and compared
				// by value. Assigning the current value again leaves the field alone and raises no
				// notification.
				bool flag = !Equals(value, _checked);
				if (flag)
				{
					_checked = value;
					// Each property passes NotifyChange the string from its own GetString id, and
					// no two properties share an id. Changing an id changes which string listeners
					// receive for that property.
					NotifyChange(GetString(548));
				}
			}
		}

		[DisplayName("Tick Color")]
		[Saved]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TickColor_Category")]
		[Bindable]
		[Editable(0)]
		public CjsColor TickColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _tickColor;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Follows the same compare-then-notify pattern as Checked. A color that counts as
				// equal under CjsColor's Equals causes no store and no notification.
				bool flag = !Equals(value, _tickColor);
				if (flag)
				{
					_tickColor = value;
					NotifyChange(GetString(566));
				}
			}
		}

		[Saved]
		[Bindable]
		[DisplayName("Box Border Color")]
		[Editable(0)]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBorderColor_Category")]
		public CjsColor BoxBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _boxBorderColor;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _boxBorderColor);
				if (flag)
				{
					_boxBorderColor = value;
					NotifyChange(GetString(588));
				}
			}
		}

		[Editable(0)]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBackgroundColor_Category")]
		[DisplayName("Box Background Color")]
		[Saved]
		[Bindable]
		public CjsColor BoxBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _boxBackgroundColor;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _boxBackgroundColor);
				if (flag)
				{
					_boxBackgroundColor = value;
					NotifyChange(GetString(620));
				}
			}
		}

		[DisplayName("Box Rounded")]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxRounded_Category")]
		[Bindable]
		[Saved]
		[Editable(0)]
		public bool BoxRounded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _boxRounded;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _boxRounded);
				if (flag)
				{
					_boxRounded = value;
					NotifyChange(GetString(660));
				}
			}
		}

		[Bindable]
		[DisplayName("Text To Right")]
		[Saved]
		[Editable(0)]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextToRight_Category")]
		public bool TextToRight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _textToRight;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _textToRight);
				if (flag)
				{
					_textToRight = value;
					NotifyChange(GetString(684));
				}
			}
		}

		[Bindable]
		[DisplayName("Font Color")]
		[Editable(0)]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontColor_Category")]
		[Saved]
		public CjsColor FontColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _fontColor;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _fontColor);
				if (flag)
				{
					_fontColor = value;
					NotifyChange(GetString(526));
				}
			}
		}

		[DisplayName("Border Style")]
		[Editable(0)]
		[Bindable]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderStyle_Category")]
		[Saved]
		public CjsBorderStyle BorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _borderStyle;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _borderStyle);
				if (flag)
				{
					_borderStyle = value;
					NotifyChange(GetString(710));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderSize_Category")]
		[Saved]
		[Editable(0)]
		[DisplayName("Border Size")]
		[Bindable]
		public int BorderSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _borderSize;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Ints compare by value. For example, setting 0 on a fresh proxy, whose field is
				// already 0, raises no notification, while setting 2 stores it and notifies once.
				bool flag = !Equals(value, _borderSize);
				if (flag)
				{
					_borderSize = value;
					NotifyChange(GetString(736));
				}
			}
		}

		[Saved]
		[Bindable]
		[Editable(0)]
		[DisplayName("Text")]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Text_Category")]
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _text;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Under object.Equals two nulls count as equal, and null differs from an empty
				// string. So changing Text from null to "" does notify, while assigning null on a
				// new proxy does not. Text is not validated, so null is stored as given.
				bool flag = !Equals(value, _text);
				if (flag)
				{
					_text = value;
					NotifyChange(GetString(440));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontSize_Category")]
		[Editable(0)]
		[Bindable]
		[DisplayName("Font Size")]
		[Saved]
		public int FontSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _fontSize;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _fontSize);
				if (flag)
				{
					_fontSize = value;
					// No range check is made, so zero and negative sizes are stored and notified
					// like any other value; the same holds for BorderSize and TextPadding.
					NotifyChange(GetString(760));
				}
			}
		}

		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextAlignment_Category")]
		[Bindable]
		[Editable(0)]
		[Saved]
		[DisplayName("Text Alignment")]
		public CjsTextAlignment TextAlignment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _textAlignment;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _textAlignment);
				if (flag)
				{
					_textAlignment = value;
					NotifyChange(GetString(780));
				}
			}
		}

		[Editable(0)]
		[DisplayName("Text Padding")]
		[Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextPadding_Category")]
		[Saved]
		[Bindable]
		public int TextPadding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => _textPadding;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bool flag = !Equals(value, _textPadding);
				if (flag)
				{
					_textPadding = value;
					NotifyChange(GetString(810));
				}
			}
		}

		/// <summary>
		/// Returns the string for an id by casting the result of a lookup on another type. Every
		/// setter in this class calls it with its own fixed id to get the argument for
		/// NotifyChange.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetString(int id) => (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);

		/// <summary>
		/// The same single call also forms the body of InitializeRuntime in the composite control
		/// and container proxies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime() { cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.MGMU28Kz5ijpF(); }
	}

}
