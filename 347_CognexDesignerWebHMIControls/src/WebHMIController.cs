/*
 * Declares three designer-side proxies for web HMI controls: a list box, a live display and a
 * multiline text box. Their class attributes supply the display name, category, default component
 * name and type name the designer reads. The list box and text box keep each property in a private
 * field. Their setters, and the Camera setter, compare the new value with the stored one through
 * object.Equals and return early on a match; otherwise they store it and then call NotifyChange
 * with the identifier returned by a lookup call. The live display's other properties forward
 * straight to the base display proxy and only attach Bindable, Saved, editor and publishing
 * attributes.
 */
namespace Cognex.Designer.WebHMI.Controls
{
	/// <summary>
	/// List box proxy built on the selection box proxy, adding scrollbar and font settings that are
	/// each stored in their own field and announced through NotifyChange when they change.
	/// </summary>
	[global::Cognex.Designer.Core.DisplayNameAttribute((object)"List Box")]
	[global::Cognex.Designer.Core.DefaultComponentNameAttribute((object)"ListBox")]
	[global::Cognex.Designer.Core.CategoryAttribute((object)"User Inputs")]
	[global::Cognex.Designer.Core.TypeNameAttribute((object)"CjsListBox")]
	[global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Description")]
	public class CjsListBoxProxy : global::Cognex.Designer.WebHMI.Controls.CjsSelectionBoxProxy
	{
		/// <summary>
		/// Backing field for ShowScrollbar; it starts as false, the default for bool, until the
		/// setter assigns it.
		/// </summary>
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("ShowScrollbar")]
		private bool showScrollbar;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("FontSize")]
		private int fontSize;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("FontFamily")]
		private string fontFamily;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("FontColor")]
		private global::Cognex.Designer.WebHMI.Controls.CjsColor fontColor;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("Bold")]
		private bool bold;

		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Show Scrollbar")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_ShowScrollbar_Category")]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.SavedAttribute]
		public bool ShowScrollbar
		{
			get
			{
				return showScrollbar;
			}
			set
			{
				// Both bools are boxed and compared by value, so assigning the current value again
				// returns here silently; setting true twice in a row raises NotifyChange once.
				if (object.Equals((object)value, (object)showScrollbar))
				{
					return;
				}
				// The field is written before NotifyChange runs, so a read of ShowScrollbar during
				// that call already returns the new value.
				showScrollbar = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2488));
			}
		}

		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Font Size")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontSize_Category")]
		public int FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				// Same guard as ShowScrollbar; the int is compared by value and no range check is
				// applied, so zero or negative sizes are stored and notified like any other
				// change.
				if (object.Equals((object)value, (object)fontSize))
				{
					return;
				}
				fontSize = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(696));
			}
		}

		/// <summary>
		/// The filtered combo box editor is given SafeFontsProvider as its argument, but the setter
		/// itself accepts any string, including null.
		/// </summary>
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.TypeEditorAttribute("webhmi_filteredcomboboxeditor", new object[]
		{
			typeof(global::Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider)
		})]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontFamily_Category")]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Font Family")]
		public string FontFamily
		{
			get
			{
				return fontFamily;
			}
			set
			{
				// object.Equals on strings compares contents, so a separate string with the same
				// characters is ignored; two nulls count as equal, while going from null to a font
				// name notifies.
				if (object.Equals((object)value, (object)fontFamily))
				{
					return;
				}
				fontFamily = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1112));
			}
		}

		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Font Color")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_FontColor_Category")]
		public global::Cognex.Designer.WebHMI.Controls.CjsColor FontColor
		{
			get
			{
				return fontColor;
			}
			set
			{
				// This comparison has no casts, and equality is whatever CjsColor.Equals defines,
				// so whether a separate but identical color triggers NotifyChange depends on that
				// type.
				if (object.Equals(value, fontColor))
				{
					return;
				}
				fontColor = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(462));
			}
		}

		/// <summary>
		/// Bold is a plain flag stored in its own field and, like ShowScrollbar, carries no type
		/// editor attribute.
		/// </summary>
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsListBoxProxy_Props_Bold_Category")]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Bold")]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.BindableAttribute]
		public bool Bold
		{
			get
			{
				return bold;
			}
			set
			{
				if (object.Equals((object)value, (object)bold))
				{
					return;
				}
				bold = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1136));
			}
		}
	}
	/// <summary>
	/// Live display proxy published under the "2D" tag; apart from Camera it holds no state of its
	/// own and re-declares base display properties so they carry this type's attributes.
	/// </summary>
	[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Live Display")]
	[global::Cognex.Designer.Core.PublishedAttribute(new string[]
	{
		"2D"
	})]
	[global::Cognex.Designer.Core.DefaultComponentNameAttribute((object)"LiveDisplay")]
	[global::Cognex.Designer.Core.CategoryAttribute((object)"Vision Controls and Displays")]
	[global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLiveDisplayProxy_Description")]
	[global::Cognex.Designer.Core.TypeNameAttribute((object)"CjsLiveDisplay")]
	public class CjsLiveDisplayProxy : global::Cognex.Designer.WebHMI.Controls.CjsDisplayProxy
	{
		// Typed as object so the device value offered by the acquisition provider editor can be
		// held as is; equality on it falls to that value's own Equals.
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("Camera")]
		private object camera;

		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.TypeEditorAttribute("webhmi_filteredcomboboxeditor", new object[]
		{
			typeof(global::Cognex.Designer.WebHMI.Controls.DataProviders.AcquisitionDeviceProvider)
		})]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Camera")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsLiveDisplayProxy_Props_Camera_Category")]
		public object Camera
		{
			get
			{
				return camera;
			}
			set
			{
				// object.Equals handles null on either side, so clearing an already null camera
				// returns early, while replacing a camera with null notifies.
				if (object.Equals(value, camera))
				{
					return;
				}
				camera = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2518));
			}
		}

		// Declared without override or new, so it hides the base EnableGraphics; code holding a
		// CjsDisplayProxy reference reaches the base property directly, and the Bindable and Saved
		// attributes sit on this declaration.
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		public bool EnableGraphics
		{
			get
			{
				return base.EnableGraphics;
			}
			set
			{
				// There is no equality guard here; every value goes straight to the base setter,
				// which decides whether anything changes.
				base.EnableGraphics = value;
			}
		}

		// The hiding Source keeps the base storage and pairs it with the webhmi_disabled editor
		// and an empty argument list.
		[global::Cognex.Designer.Core.TypeEditorAttribute("webhmi_disabled", new object[]
		{

		})]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.BindableAttribute]
		public new global::Cognex.Designer.Remote.View.View Source
		{
			get
			{
				return base.Source;
			}
			set
			{
				base.Source = value;
			}
		}

		// Same forwarding pattern as EnableGraphics: no field, no guard, and it hides rather than
		// overrides the base member.
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		public bool ClickToEdit
		{
			get
			{
				return base.ClickToEdit;
			}
			set
			{
				base.ClickToEdit = value;
			}
		}

		// Published with SeparateTag and an empty tag list, unlike the class-level "2D" list;
		// reads and writes go straight to base.SelectedGraphic.
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.TypeEditorAttribute("webhmi_disabled", new object[]
		{

		})]
		[global::Cognex.Designer.Core.PublishedAttribute(global::Cognex.Designer.Core.Tags.TagCreationOption.SeparateTag, new string[]
		{

		})]
		public new global::Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection SelectedGraphic
		{
			get
			{
				return base.SelectedGraphic;
			}
			set
			{
				base.SelectedGraphic = value;
			}
		}

		// Attributes and forwarding match SelectedGraphic exactly, including the separate
		// published tag.
		[global::Cognex.Designer.Core.TypeEditorAttribute("webhmi_disabled", new object[]
		{

		})]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.PublishedAttribute(global::Cognex.Designer.Core.Tags.TagCreationOption.SeparateTag, new string[]
		{

		})]
		public new global::Cognex.Designer.WebHMI.Controls.CjsDisplayDataCollection SelectedHandle
		{
			get
			{
				return base.SelectedHandle;
			}
			set
			{
				base.SelectedHandle = value;
			}
		}

		// Like EnableGraphics and ClickToEdit, this property hides the base member implicitly
		// instead of being marked override.
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.SavedAttribute]
		public bool ShowEditButtons
		{
			get
			{
				return base.ShowEditButtons;
			}
			set
			{
				base.ShowEditButtons = value;
			}
		}
	}
	/// <summary>
	/// Multiline text box proxy; its auto tag bind attribute names the Text property and the string
	/// type, so both must stay in step with the Text property below.
	/// </summary>
	[global::Cognex.Designer.Core.CategoryAttribute((object)"User Inputs")]
	[global::Cognex.Designer.Core.DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Description")]
	[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Multiline Text Box")]
	[global::Cognex.Designer.Core.TypeNameAttribute((object)"CjsMultilineTextBox")]
	[global::Cognex.Designer.Core.DefaultComponentNameAttribute((object)"MultilineTextBox")]
	[global::Cognex.Designer.Core.Internal.AutoTagBindTargetAttribute("Multiline Text Box", true, "Text", new global::System.Type[]
	{
		typeof(string)
	})]
	public class CjsMultilineTextBoxProxy : global::Cognex.Designer.WebHMI.Controls.CjsControlWithFontProxy
	{
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("Text")]
		private string text;

		// These fields back the overrides below, which read and write them instead of calling the
		// base font proxy's members.
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("FontSize")]
		private int fontSize;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("BorderSize")]
		private int borderSize;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("BorderColor")]
		private global::Cognex.Designer.WebHMI.Controls.CjsColor borderColor;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("TextAlignment")]
		private global::Cognex.Designer.WebHMI.Controls.CjsTextAlignment textAlignment;

		[global::System.Runtime.CompilerServices.AccessedThroughProperty("MaxLength")]
		private int maxLength;

		// Text is published as a separate tag and is the member the class-level auto tag bind
		// attribute targets.
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_Text_Category")]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Text")]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.PublishedAttribute(global::Cognex.Designer.Core.Tags.TagCreationOption.SeparateTag, new string[]
		{

		})]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Strings compare by content, so setting identical text again gives no
				// notification, while a change from null to any text notifies.
				if (object.Equals((object)value, (object)text))
				{
					return;
				}
				text = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(376));
			}
		}

		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Font Size")]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_FontSize_Category")]
		public override int FontSize
		{
			// Because this is an override, a call through a base-typed reference also lands here
			// and uses the fontSize field.
			get
			{
				return fontSize;
			}
			set
			{
				if (object.Equals((object)value, (object)fontSize))
				{
					return;
				}
				fontSize = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(696));
			}
		}

		// BorderSize accepts any int; with no clamp in the setter, a negative width is stored and
		// notified.
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Border Size")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_BorderSize_Category")]
		public override int BorderSize
		{
			get
			{
				return borderSize;
			}
			set
			{
				if (object.Equals((object)value, (object)borderSize))
				{
					return;
				}
				borderSize = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(672));
			}
		}

		// Compared through CjsColor's Equals, in the same way as the list box font color.
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Border Color")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_BorderColor_Category")]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		public override global::Cognex.Designer.WebHMI.Controls.CjsColor BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				if (object.Equals(value, borderColor))
				{
					return;
				}
				borderColor = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(986));
			}
		}

		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Text Alignment")]
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_TextAlignment_Category")]
		public override global::Cognex.Designer.WebHMI.Controls.CjsTextAlignment TextAlignment
		{
			get
			{
				return textAlignment;
			}
			set
			{
				// The value is boxed and compared, so reassigning the current alignment is ignored
				// and only a different one raises NotifyChange.
				if (object.Equals((object)value, (object)textAlignment))
				{
					return;
				}
				textAlignment = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(716));
			}
		}

		// The int editor is given 0 and 65535 as its arguments, but the setter stores whatever int
		// arrives; a value such as 70000 set from code is kept and notified.
		[global::Cognex.Designer.Core.BindableAttribute]
		[global::Cognex.Designer.Core.EditableAttribute(false)]
		[global::Cognex.Designer.Core.SavedAttribute]
		[global::Cognex.Designer.Core.TypeEditorAttribute("int", new object[]
		{
			0,
			65535
		})]
		[global::Cognex.Designer.Core.DisplayNameAttribute((object)"Max Length")]
		[global::Cognex.Designer.Core.CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsMultilineTextBoxProxy_Props_MaxLength_Category")]
		public int MaxLength
		{
			get
			{
				return maxLength;
			}
			set
			{
				if (object.Equals((object)value, (object)maxLength))
				{
					return;
				}
				maxLength = value;
				NotifyChange(global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(2534));
			}
		}
	}
}
