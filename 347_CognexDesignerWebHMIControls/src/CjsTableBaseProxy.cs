/*
 * Holds the table styling and read-only settings that the table control proxies share, each kept
 * in a private field behind a public property. Every property follows one pattern: the getter
 * returns the field, and the setter compares the new value with the stored one through
 * object.Equals, stores it only when they differ, then calls NotifyChange with the property's
 * name. The attributes on each property mark it saved, bindable and editable and give it a display
 * name and a category read from ControlResources.
 */
namespace Cognex.Designer.WebHMI.Controls
{
	using Cognex.Designer.Core;

	
	/// <summary>
	/// Abstract, so only derived table proxies are instantiated; they get these eleven settings on
	/// top of what CjsControlWithFontProxy provides.
	/// </summary>
	[DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Description")]
	[TypeName("CjsTableBase")]
	[CategoryAttribute("parse_error")]
	[DisplayName("parse_error")]
	public abstract class CjsTableBaseProxy : CjsControlWithFontProxy
	{
		/// <summary>
		/// No field is initialized here, so each starts at the default of its type (zero, false, or
		/// null for references) until a setter assigns it.
		/// </summary>
		private CjsBorderStyle _CellBorderStyle;

		private int _CellBorderSize;

		private CjsColor _CellBorderColor;

		private CjsColor _FontColor;

		private CjsColor _HeaderBackgroundColor;

		private CjsColor _HeaderFontColor;

		private CjsColor _BackgroundColor;

		private string _FontFamily;

		private bool _Bold;

		private int _FontSize;

		private bool _Readonly;

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Cell Border Style")]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_CellBorderStyle_Category")]
		public CjsBorderStyle CellBorderStyle
		{
			get
			{
				return this._CellBorderStyle;
			}
			set
			{
				// object.Equals boxes both values before comparing them, so assigning the current
				// style again does nothing and raises no notice; a change from one style to
				// another stores and notifies once.
				if ((object.Equals(value, this._CellBorderStyle) == false))
				{
					this._CellBorderStyle = value;
					// The string passed is the property's own name; if the property is renamed and
					// this string is not, the reported name no longer matches the member.
					NotifyChange("CellBorderStyle");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Cell Border Size")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_CellBorderSize_Category")]
		[EditableAttribute(0)]
		public int CellBorderSize
		{
			get
			{
				return this._CellBorderSize;
			}
			set
			{
				// With the field at 1, setting 2 makes Equals(2, 1) false, so 2 is stored and
				// "CellBorderSize" is reported; setting 2 again finds them equal and stops.
				// Negative sizes pass through too, since nothing here limits the range.
				if ((object.Equals(value, this._CellBorderSize) == false))
				{
					this._CellBorderSize = value;
					NotifyChange("CellBorderSize");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Cell Border Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_CellBorderColor_Category")]
		[EditableAttribute(0)]
		public CjsColor CellBorderColor
		{
			get
			{
				return this._CellBorderColor;
			}
			set
			{
				if ((object.Equals(value, this._CellBorderColor) == false))
				{
					this._CellBorderColor = value;
					NotifyChange("CellBorderColor");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Font Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_FontColor_Category")]
		[EditableAttribute(0)]
		public CjsColor FontColor
		{
			get
			{
				return this._FontColor;
			}
			set
			{
				if ((object.Equals(value, this._FontColor) == false))
				{
					this._FontColor = value;
					NotifyChange("FontColor");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Header Background Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_HeaderBackgroundColor_Category")]
		[EditableAttribute(0)]
		public CjsColor HeaderBackgroundColor
		{
			get
			{
				return this._HeaderBackgroundColor;
			}
			set
			{
				if ((object.Equals(value, this._HeaderBackgroundColor) == false))
				{
					this._HeaderBackgroundColor = value;
					NotifyChange("HeaderBackgroundColor");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Header Font Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_HeaderFontColor_Category")]
		[EditableAttribute(0)]
		public CjsColor HeaderFontColor
		{
			get
			{
				return this._HeaderFontColor;
			}
			set
			{
				if ((object.Equals(value, this._HeaderFontColor) == false))
				{
					this._HeaderFontColor = value;
					NotifyChange("HeaderFontColor");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Background Color")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_BackgroundColor_Category")]
		[EditableAttribute(0)]
		public CjsColor BackgroundColor
		{
			get
			{
				return this._BackgroundColor;
			}
			set
			{
				if ((object.Equals(value, this._BackgroundColor) == false))
				{
					this._BackgroundColor = value;
					NotifyChange("BackgroundColor");
				}
			}
		}

		/// <summary>
		/// The editor takes its choices from SafeFontsProvider, but the setter accepts any string,
		/// including one outside that list.
		/// </summary>
		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Font Family")]
		[TypeEditorAttribute("webhmi_filteredcomboboxeditor", typeof(global::Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider))]
		[EditableAttribute(0)]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_FontFamily_Category")]
		public string FontFamily
		{
			get
			{
				return this._FontFamily;
			}
			set
			{
				// For strings object.Equals compares contents, so a different instance with the
				// same characters counts as unchanged; null to null is equal, while null to any
				// text, even an empty one, is a change.
				if ((object.Equals(value, this._FontFamily) == false))
				{
					this._FontFamily = value;
					NotifyChange("FontFamily");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Bold")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_Bold_Category")]
		[EditableAttribute(0)]
		public bool Bold
		{
			get
			{
				return this._Bold;
			}
			set
			{
				// Only a real flip between true and false stores the value and notifies.
				if ((object.Equals(value, this._Bold) == false))
				{
					this._Bold = value;
					NotifyChange("Bold");
				}
			}
		}

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Font Size")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_FontSize_Category")]
		[EditableAttribute(0)]
		public int FontSize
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

		[SavedAttribute()]
		[BindableAttribute()]
		[DisplayNameAttribute("Read-only")]
		[CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsTableBaseProxy_Props_Readonly_Category")]
		[EditableAttribute(0)]
		public bool Readonly
		{
			get
			{
				return this._Readonly;
			}
			set
			{
				// Notification happens after the field is written, so anything reacting to
				// "Readonly" already reads the new value.
				if ((object.Equals(value, this._Readonly) == false))
				{
					this._Readonly = value;
					NotifyChange("Readonly");
				}
			}
		}
	}
}
