/*
 * Declares the designer-side proxy for a list box control, adding scrollbar, font size, font
 * family, font color and bold settings on top of the selection box base. Each property keeps its
 * value in a private field. Its setter calls NotifyChange with the property's own name only when
 * the value actually differs, so assigning the current value raises nothing.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[TypeName("CjsListBox")]
	[DefaultComponentName("ListBox")]
	[Category("Controls")]
	[DisplayName("ListBox")]
	[Description(typeof(ControlResources), "CjsListBoxProxy_Description")]
	public class CjsListBoxProxy : CjsSelectionBoxProxy
	{
		private bool showScrollbar;
		private int fontSize;
		private string fontFamily;
		private CjsColor fontColor;
		private bool bold;

		[Saved, Bindable]
		[Editable(false)]
		[DisplayName("Show Scrollbar")]
		[Category(typeof(ControlResources), "CjsListBoxProxy_Props_ShowScrollbar_Category")]
		public bool ShowScrollbar
		{
			get { return showScrollbar; }
			set
			{
				// object.Equals boxes both values and compares them by value for bool, so setting
				// true when the field is already true returns before NotifyChange.
				if (object.Equals(value, showScrollbar))
					return;
				showScrollbar = value;
				NotifyChange(nameof(ShowScrollbar));
			}
		}

		[Editable(false), DisplayName("Font Size"), Bindable, Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontSize_Category"), Saved]
		public int FontSize
		{
			get { return fontSize; }
			set
			{
				if (object.Equals(value, fontSize))
					return;
				fontSize = value;
				NotifyChange(nameof(FontSize));
			}
		}

		/// <summary>
		/// The font family editor is a filtered combo box fed by SafeFontsProvider; the setter
		/// itself accepts any string, including null.
		/// </summary>
		[Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontFamily_Category"), Editable(false), Bindable, DisplayName("Font Family"), Saved, TypeEditor("webhmi_filteredcomboboxeditor", typeof(Cognex.Designer.WebHMI.Controls.DataProviders.SafeFontsProvider))]
		public string FontFamily
		{
			get { return fontFamily; }
			set
			{
				if (object.Equals(value, fontFamily))
					return;
				fontFamily = value;
				NotifyChange(nameof(FontFamily));
			}
		}

		[Editable(false), Saved, Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontColor_Category"), Bindable, DisplayName("Font Color")]
		public CjsColor FontColor
		{
			get { return fontColor; }
			set
			{
				if (object.Equals(value, fontColor))
					return;
				fontColor = value;
				NotifyChange(nameof(FontColor));
			}
		}

		[Bindable, Saved, DisplayName("Bold"), Category(typeof(ControlResources), "CjsListBoxProxy_Props_Bold_Category"), Editable(false)]
		public bool Bold
		{
			get { return bold; }
			set
			{
				if (object.Equals(value, bold))
					return;
				bold = value;
				NotifyChange(nameof(Bold));
			}
		}

		public CjsListBoxProxy()
		{
		}
	}
}
