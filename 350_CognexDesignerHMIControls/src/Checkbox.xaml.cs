/*
 * Wraps the inner `checkbox` and its `checkboxText` as a designer element, exposing font size,
 * font colour, tab order, text and a bindable `State`. A font size change raises change
 * notifications for two derived sizes, which are measured from the letter "I". The chosen colour
 * is kept in a field and turned into the visible brush, or into system grey text, depending on
 * runtime mode and enabled state. Checked and Unchecked events raise a `State` change and run
 * matching script points once `WireStateEvents` has attached them.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.HMI.Controls;
using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

[TypeName("WPFCheckbox")]
[Category(typeof(Resources), "UserInputs", "User Inputs")]
[DisplayName(typeof(Resources), "CheckBox")]
[Description(typeof(Resources), "EnablesTheUserToSelectOrClearTheAssociatedOption")]
[AutoTagBindTarget("Check Box", true, "State", new[] { typeof(bool) })]
public partial class Checkbox : Element
{
	// Set by `WireStateEvents` so repeated calls never subscribe the handlers twice.
	private bool _stateEventsWired;

	// Holds the requested colour apart from the brush, because the brush may be grey while
	// disabled; the handlers reapply this value later.
	private Color _foreground;

	[DisplayName(typeof(Resources), "FontSize")]
	[EditableAttribute(EditMode.NoExtraUI)]
	[Category(typeof(Resources), "Appearance")]
	[Bindable]
	public double FontSize_
	{
		get
		{
			return checkbox.FontSize;
		}
		set
		{
			checkbox.FontSize = value;
			// Both derived sizes depend on the font, so bindings to them must refresh.
			OnPropertyChanged("ScaleFactor");
			OnPropertyChanged("BulletDecoratorSize");
		}
	}

	public double ScaleFactor
	{
		get
		{
			CheckBox defaultCheckBox = new CheckBox();
			FormattedText formattedText = new FormattedText("I", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(defaultCheckBox.FontFamily, defaultCheckBox.FontStyle, defaultCheckBox.FontWeight, defaultCheckBox.FontStretch), defaultCheckBox.FontSize, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
			FormattedText formattedText2 = new FormattedText("I", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(checkbox.FontFamily, checkbox.FontStyle, checkbox.FontWeight, checkbox.FontStretch), checkbox.FontSize, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
			// Height ratio of "I" in this font to "I" in a default `CheckBox` font.
			double num = formattedText2.Height / formattedText.Height;
			// Shrinks growth above the default: a ratio of 1 gives 1, and a ratio of 2 gives 2 -
			// (0.4 - 0.2) = 1.8.
			return num - (num / 5.0 - 0.2);
		}
	}

	public double BulletDecoratorSize
	{
		get
		{
			FormattedText formattedText = new FormattedText("I", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(checkbox.FontFamily, checkbox.FontStyle, checkbox.FontWeight, checkbox.FontStretch), checkbox.FontSize, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
			// Drops a quarter of the text height, rounds up, then adds 4. For example, a height of
			// 16 gives ceil(12) + 4 = 16.
			return Math.Ceiling(formattedText.Height - formattedText.Height / 4.0) + 4.0;
		}
	}

	[Bindable]
	[Category(typeof(Resources), "Appearance")]
	[EditableAttribute(EditMode.NoExtraUI)]
	[DisplayName(typeof(Resources), "FontColor")]
	public Color ForegroundColor
	{
		get
		{
			return _foreground;
		}
		set
		{
			_foreground = value;
			// Outside runtime (by both checks) the colour always shows; at runtime it shows only
			// while enabled, and otherwise grey is used.
			if ((Runtime.Mode != RuntimeMode.Runtime && !StartupInfoExtensions.IsRuntimeMode(StartupInfo)) || base.IsEnabled)
			{
				ForegroundSolidColorBrush = new SolidColorBrush(value);
			}
			else
			{
				ForegroundSolidColorBrush = SystemColors.GrayTextBrush;
			}
		}
	}

	[Category(typeof(Resources), "Behavior")]
	[EditableAttribute(EditMode.NoExtraUI)]
	[Bindable]
	[DisplayName(typeof(Resources), "TabIndex")]
	public int TabOrder
	{
		get
		{
			return checkbox.TabIndex;
		}
		set
		{
			checkbox.TabIndex = value;
		}
	}

	[DisplayName(typeof(Resources), "Text")]
	[Category(typeof(Resources), "Appearance")]
	[EditableAttribute(EditMode.NoExtraUI)]
	[Bindable]
	public string Text
	{
		get
		{
			return checkboxText.Text;
		}
		set
		{
			checkboxText.Text = value;
		}
	}

	[Category(typeof(Resources), "FrequentlyUsed")]
	[Bindable]
	[DisplayName(typeof(Resources), "State")]
	[EditableAttribute(EditMode.NoExtraUI)]
	[Published]
	public bool State
	{
		get
		{
			// A null `IsChecked` (indeterminate) boxes to null, which `Convert.ToBoolean` turns
			// into false.
			return Convert.ToBoolean(checkbox.IsChecked);
		}
		set
		{
			checkbox.IsChecked = value;
		}
	}

	private SolidColorBrush ForegroundSolidColorBrush
	{
		get
		{
			// Yields null when the foreground is not a solid brush.
			return checkbox.Foreground as SolidColorBrush;
		}
		set
		{
			checkbox.Foreground = value;
		}
	}

	public Checkbox()
	{
		InitializeComponent();
	}

	protected override ScriptablePoint[] GetAllScriptPoints()
	{
		// Two checkbox-specific points, followed by the three shared mouse points.
		return new ScriptablePoint[5]
		{
			new ScriptablePoint("Checked", "CheckedSP", Resources.CalledWhenTheCheckboxIsChecked, new ArgumentDescriptor[2]
			{
				new ArgumentDescriptor("sender", typeof(object)),
				new ArgumentDescriptor("e", typeof(EventArgs))
			}, typeof(void), false),
			new ScriptablePoint("Unchecked", "UncheckedSP", Resources.CalledWhenTheCheckboxIsUnchecked, new ArgumentDescriptor[2]
			{
				new ArgumentDescriptor("sender", typeof(object)),
				new ArgumentDescriptor("e", typeof(EventArgs))
			}, typeof(void), false),
			MouseMoveScriptPoint,
			MouseEnterScriptPoint,
			MouseLeaveScriptPoint
		};
	}

	protected override void SetFocus()
	{
		checkbox.Focus();
	}

	private void OnCheckboxChecked(object sender, RoutedEventArgs e)
	{
		// Notifies `State` bindings, then runs the Checked script with the original sender and
		// arguments.
		OnPropertyChanged("State");
		RunScript("Checked", new object[2] { sender, e });
	}

	private void OnEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// Going through the setter re-picks the colour or grey brush for the new enabled state.
		ForegroundColor = _foreground;
	}

	private void OnCheckboxUnchecked(object sender, RoutedEventArgs e)
	{
		OnPropertyChanged("State");
		RunScript("Unchecked", new object[2] { sender, e });
	}

	private void OnAppearanceChanged(object sender, EventArgs e)
	{
		// Reapplies the stored colour so the brush matches the current mode and enabled state.
		ForegroundColor = _foreground;
	}

	private void WireStateEvents()
	{
		if (!_stateEventsWired)
		{
			// Set before subscribing, so a second call finds it true and returns.
			_stateEventsWired = true;
			checkbox.Checked += OnCheckboxChecked;
			checkbox.Unchecked += OnCheckboxUnchecked;
		}
	}
}
