/*
 * An HMI designer element that wraps an Xceed Toolkit date-time picker named datePicker, declared
 * in markup, and forwards most of its properties straight to it. Value keeps its own copy in
 * currentValue and syncs it both ways. The setter pushes the value to the picker only when the two
 * differ. The picker's ValueChanged handler copies the picker back, raises a property change and
 * runs the OnValueChanged script. The constructor sets the starting value and brushes before Init
 * subscribes the handlers, and mouse events from the picker are forwarded to scripts of the same
 * names.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.HMI.Controls
{
	using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[TypeName("WPFDateTimeEntry")]
	[Category(typeof(Resources), "UserInputs", "User Inputs")]
	[DisplayName(typeof(Resources), "DateTimeEntry")]
	[Description(typeof(Resources), "EnablesTheUserToSelectAnExactDateAndTime")]
	public partial class DateTimeEntry : Element
	{
		/// <summary>
		/// Advanced brush last assigned; the picker only ever receives its InternalBrush, so
		/// reading Background_ returns this wrapper, not the picker's brush.
		/// </summary>
		private BrushBase background;

		/// <summary>
		/// Guard so Init subscribes only once; a second subscription would run every script twice
		/// per event.
		/// </summary>
		private bool handlersAttached;

		private BrushBase foreground;

		/// <summary>
		/// Control-side copy of the value; comparing it with the picker's value stops the setter
		/// and ValueChanged from echoing each other.
		/// </summary>
		private DateTime currentValue;

		public DateTimeEntry()
		{
			InitializeComponent();
			// Runs before Init attaches ValueChanged, so setting today's date at midnight here
			// raises no property change and runs no script.
			Value = DateTime.Now.Date;
			// Wraps whatever brushes the picker got from its markup or defaults; the setters then
			// write InternalBrush back and raise change notifications.
			Background_ = BrushUtility.ToAdvBrush(datePicker.Background);
			Foreground_ = BrushUtility.ToAdvBrush(datePicker.Foreground);
			Init();
		}

		[DisplayName(typeof(Resources), "Background")]
		[Editable(true)]
		[Expandable]
		[TypeEditor("Brush")]
		[Category(typeof(Resources), "Appearance")]
		public BrushBase Background_
		{
			get
			{
				return background;
			}
			set
			{
				background = value;
				// value must not be null, because InternalBrush is read from it here.
				datePicker.Background = background.InternalBrush;
				OnPropertyChanged("Background_");
			}
		}

		[Editable(true)]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "CustomFormat")]
		public string CustomFormat
		{
			get
			{
				return datePicker.FormatString;
			}
			set
			{
				datePicker.FormatString = value;
			}
		}

		[Bindable]
		[TypeEditor("Font")]
		[Editable(true)]
		[DisplayName(typeof(Resources), "Font")]
		[Category(typeof(Resources), "Appearance")]
		public string Font
		{
			get
			{
				return datePicker.FontFamily.ToString();
			}
			set
			{
				datePicker.FontFamily = new FontFamily(value);
			}
		}

		[Category(typeof(Resources), "Appearance")]
		[Editable(true)]
		[Bindable]
		[DisplayName(typeof(Resources), "FontSize")]
		public double FontSize_
		{
			get
			{
				return datePicker.FontSize;
			}
			set
			{
				datePicker.FontSize = value;
			}
		}

		[TypeEditor("Brush")]
		[Expandable]
		[Category(typeof(Resources), "Appearance")]
		[Editable(true)]
		[DisplayName(typeof(Resources), "FontColor")]
		public BrushBase Foreground_
		{
			get
			{
				return foreground;
			}
			set
			{
				foreground = value;
				datePicker.Foreground = foreground.InternalBrush;
				OnPropertyChanged("Foreground_");
			}
		}

		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "DateFormat")]
		[Editable(true)]
		public DateTimeFormat Format
		{
			get
			{
				return datePicker.Format;
			}
			set
			{
				datePicker.Format = value;
			}
		}

		[Editable(true)]
		[Category(typeof(Resources), "Appearance")]
		[DisplayName(typeof(Resources), "HorizontalAlignment")]
		public HorizontalAlignment HorizontalTextAlignment
		{
			get
			{
				return datePicker.HorizontalContentAlignment;
			}
			set
			{
				datePicker.HorizontalContentAlignment = value;
			}
		}

		[Category(typeof(Resources), "Appearance")]
		[DisplayName("IsReadOnly")]
		[Editable(true)]
		[Bindable]
		public bool IsReadOnly
		{
			get
			{
				return datePicker.IsReadOnly;
			}
			set
			{
				datePicker.IsReadOnly = value;
			}
		}

		[Bindable]
		[Editable(true)]
		[DisplayName(typeof(Resources), "TabIndex")]
		[Category(typeof(Resources), "Behavior")]
		public int TabOrder
		{
			get
			{
				return datePicker.TabIndex;
			}
			set
			{
				datePicker.TabIndex = value;
			}
		}

		[Dispatcher("UI")]
		[Bindable]
		[Editable(true)]
		[Published]
		[DisplayName(typeof(Resources), "Value")]
		[Category(typeof(Resources), "FrequentlyUsed")]
		public DateTime Value
		{
			get
			{
				return currentValue;
			}
			set
			{
				currentValue = value;
				DateTime? pickerValue = datePicker.Value;
				// Writes only when the picker is empty or differs. For example, setting 10:00
				// while the picker shows 10:00 does nothing, so no ValueChanged fires and no
				// script runs.
				if (!pickerValue.HasValue || pickerValue.GetValueOrDefault() != currentValue)
				{
					datePicker.Value = currentValue;
				}
			}
		}

		[Editable(true)]
		[DisplayName(typeof(Resources), "VerticalAlignment")]
		[Category(typeof(Resources), "Appearance")]
		public VerticalAlignment VerticalTextAlignment
		{
			get
			{
				return datePicker.VerticalContentAlignment;
			}
			set
			{
				datePicker.VerticalContentAlignment = value;
			}
		}

		protected override ScriptablePoint[] GetScriptPoints()
		{
			// DateTime.Now.GetType() is simply typeof(DateTime), so scripts receive the new value
			// as a DateTime.
			ArgumentDescriptor argumentDescriptor = new ArgumentDescriptor("value", DateTime.Now.GetType());
			return new ScriptablePoint[1]
			{
				new ScriptablePoint("OnValueChanged", "Value", Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheDateHasBeenChanged, new ArgumentDescriptor[1]
				{
					argumentDescriptor
				}, null, false)
			};
		}

		/// <summary>
		/// The empty body replaces the base handling; mouse-down scripts come from
		/// DatePicker_MouseDown instead.
		/// </summary>
		protected override void OnMouseDown(object sender, MouseButtonEventArgs e)
		{
		}

		protected override void SetFocus()
		{
			datePicker.Focus();
		}

		private void DatePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			DateTime? pickerValue = datePicker.Value;
			// Returns early when the change is the echo of the Value setter. A cleared picker
			// (null) falls through, and Convert.ToDateTime(null) then stores DateTime.MinValue.
			if (pickerValue.HasValue && pickerValue.GetValueOrDefault() == currentValue)
			{
				return;
			}
			currentValue = Convert.ToDateTime(datePicker.Value);
			// When read-only, no property-change notification is raised, but the OnValueChanged
			// script below still runs.
			if (!IsReadOnly)
			{
				OnPropertyChanged("Value");
			}
			RunScript("OnValueChanged", currentValue);
		}

		private void DatePicker_MouseDown(object sender, MouseButtonEventArgs e)
		{
			RunScript("OnMouseDown", sender, e);
		}

		private void DatePicker_MouseEnter(object sender, MouseEventArgs e)
		{
			RunScript("OnMouseEnter", sender, e);
		}

		private void DatePicker_MouseLeave(object sender, MouseEventArgs e)
		{
			RunScript("OnMouseLeave", sender, e);
		}

		private void DatePicker_MouseMove(object sender, MouseEventArgs e)
		{
			RunScript("OnMouseMove", sender, e);
		}

		private void DatePicker_MouseUp(object sender, MouseButtonEventArgs e)
		{
			RunScript("OnMouseUp", sender, e);
		}

		private void Init()
		{
			if (handlersAttached)
			{
				return;
			}
			handlersAttached = true;
			datePicker.MouseMove += DatePicker_MouseMove;
			datePicker.MouseLeave += DatePicker_MouseLeave;
			// Passing true for handledEventsToo lets mouse up and down reach the scripts even when
			// the picker's inner parts mark them handled; the plain events used for move, enter
			// and leave would not do this.
			datePicker.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(DatePicker_MouseUp), true);
			datePicker.AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(DatePicker_MouseDown), true);
			datePicker.MouseEnter += DatePicker_MouseEnter;
			datePicker.ValueChanged += DatePicker_ValueChanged;
		}
	}
}
