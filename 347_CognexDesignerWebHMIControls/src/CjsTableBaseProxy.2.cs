/*
 * Abstract base proxy that holds a table control's styling and editing settings: cell border
 * style, size and color, font color, header and background colors, font family, bold, font size
 * and read-only. Each property reads from its own private backing field, and each setter stores a
 * value and calls the inherited NotifyChange with the property's name only when the new value
 * differs from the stored one. Every property carries Saved, Bindable and design-time Editable
 * attributes plus a display name and a resource-keyed category. Derived table proxies supply the
 * concrete control, since the constructor is protected and the class is abstract.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsTableBase")]
	[Category("parse_error")]
	[Description(typeof(ControlResources), "CjsTableBaseProxy_Description")]
	[DisplayName("parse_error")]
	public abstract class CjsTableBaseProxy : CjsControlWithFontProxy
	{
		/// <summary>
		/// Backing fields start at their type defaults (zero, false, null or the enum's zero value)
		/// until a setter or a load assigns them, and they are written only through the matching
		/// property setter so that every change goes through the compare-and-notify path.
		/// </summary>
		private CjsBorderStyle cellBorderStyle;

		private int cellBorderSize;

		private CjsColor cellBorderColor;

		private CjsColor fontColor;

		private CjsColor headerBackgroundColor;

		private CjsColor headerFontColor;

		private CjsColor backgroundColor;

		private string fontFamily;

		private bool bold;

		private int fontSize;

		private bool readOnly;

		[DisplayName("Cell Border Style")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderStyle_Category")]
		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		[Bindable]
		public CjsBorderStyle CellBorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cellBorderStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The two-argument Equals compares the boxed values, so assigning the value
				// already held is a no-op with no notification.
				if (!Equals(value, cellBorderStyle))
				{
					// The field is assigned before NotifyChange so anything reacting to the
					// notification and reading the property sees the new value.
					cellBorderStyle = value;
					// The string passed here must match the property name exactly, because it is
					// the only link between the notification and this property.
					NotifyChange("CellBorderStyle");
				}
			}
		}

		[DisplayName("Cell Border Size")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderSize_Category")]
		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		[Bindable]
		public int CellBorderSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cellBorderSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Example: with CellBorderSize at 2, assigning 2 raises nothing, while assigning 3
				// stores 3 and then notifies "CellBorderSize"; the setter accepts any int,
				// including zero and negatives.
				if (!Equals(value, cellBorderSize))
				{
					cellBorderSize = value;
					NotifyChange("CellBorderSize");
				}
			}
		}

		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		[DisplayName("Cell Border Color")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderColor_Category")]
		[Bindable]
		public CjsColor CellBorderColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cellBorderColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Whether two CjsColor values count as equal is decided by that type's own Equals.
				if (!Equals(value, cellBorderColor))
				{
					cellBorderColor = value;
					NotifyChange("CellBorderColor");
				}
			}
		}

		[Editable(isEditableAtDesignTime: true)]
		[Bindable]
		[Saved]
		[DisplayName("Font Color")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontColor_Category")]
		public CjsColor FontColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fontColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!Equals(value, fontColor))
				{
					fontColor = value;
					NotifyChange("FontColor");
				}
			}
		}

		[Editable(isEditableAtDesignTime: true)]
		[Bindable]
		[DisplayName("Header Background Color")]
		[Saved]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderBackgroundColor_Category")]
		public CjsColor HeaderBackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return headerBackgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!Equals(value, headerBackgroundColor))
				{
					headerBackgroundColor = value;
					NotifyChange("HeaderBackgroundColor");
				}
			}
		}

		[DisplayName("Header Font Color")]
		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		[Bindable]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderFontColor_Category")]
		public CjsColor HeaderFontColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return headerFontColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!Equals(value, headerFontColor))
				{
					headerFontColor = value;
					NotifyChange("HeaderFontColor");
				}
			}
		}

		[Editable(isEditableAtDesignTime: true)]
		[Bindable]
		[DisplayName("Background Color")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_BackgroundColor_Category")]
		[Saved]
		public CjsColor BackgroundColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backgroundColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!Equals(value, backgroundColor))
				{
					backgroundColor = value;
					NotifyChange("BackgroundColor");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontFamily_Category")]
		[DisplayName("Font Family")]
		[TypeEditor("webhmi_filteredcomboboxeditor", new object[]
		{
			typeof(SafeFontsProvider)
		})]
		[Saved]
		[Editable(isEditableAtDesignTime: true)]
		[Bindable]
		public string FontFamily
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fontFamily;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Equality here is null-aware: assigning null while the field is already null
				// raises no notification, and assigning null over a non-null font name stores null
				// and notifies.
				if (!Equals(value, fontFamily))
				{
					fontFamily = value;
					NotifyChange("FontFamily");
				}
			}
		}

		[DisplayName("Bold")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Bold_Category")]
		[Bindable]
		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		public bool Bold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bold;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!Equals(value, bold))
				{
					bold = value;
					NotifyChange("Bold");
				}
			}
		}

		[DisplayName("Font Size")]
		[Bindable]
		[Editable(isEditableAtDesignTime: true)]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontSize_Category")]
		[Saved]
		public int FontSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fontSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Font size is stored as a plain int with no unit conversion or clamping in this
				// setter.
				if (!Equals(value, fontSize))
				{
					fontSize = value;
					NotifyChange("FontSize");
				}
			}
		}

		[DisplayName("Read-only")]
		[Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Readonly_Category")]
		[Editable(isEditableAtDesignTime: true)]
		[Saved]
		[Bindable]
		public bool Readonly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return readOnly;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// For a bool, only a true-to-false or false-to-true flip reaches the notification.
				if (!Equals(value, readOnly))
				{
					readOnly = value;
					// The notified name is "Readonly", matching the property, not the field
					// spelling readOnly.
					NotifyChange("Readonly");
				}
			}
		}

		/// <summary>
		/// The empty protected constructor leaves every setting at its default and lets only
		/// derived classes create instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CjsTableBaseProxy()
		{
		}
	}
}
