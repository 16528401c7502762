/*
 * Wraps a WPF radio button (rbButton) and its caption text (rbButtonText) as a designer element
 * whose bindable properties read and write those inner controls directly. Checking or unchecking
 * the button raises a State change and then runs the matching Checked_Script or Unchecked_Script
 * script point. The requested font colour is kept in _foregroundColorStored, and the brush
 * actually shown is recomputed from it, switching to the system gray-text brush when the element
 * is disabled at runtime. That recomputation runs again whenever IsEnabled changes or the runtime
 * starts or stops, so Runtime must be resolved before any of it happens.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Cognex.ServiceLocator;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace Cognex.Designer.HMI.Controls
{
  [DisplayName(typeof (Properties.Resources), "RadioButton")]
  [Description(typeof (Properties.Resources), "EnablesTheUserToSelectASingleValueFromAPredefined")]
  [Cognex.Designer.Core.Category(typeof (Properties.Resources), "UserInputs", "User Inputs")]
  [TypeName("WPFRadioButton")]
  [AutoTagBindTarget("Radio Button", true, "State", new Type[] {typeof (bool)})]
  public partial class RadioButton : Element
  {
    // The colour last requested through ForegroundColor, kept so the real colour can be restored
    // after the element stops showing the disabled gray brush.
    private Color _foregroundColorStored;

    public double BulletDecoratorSize
    {
      get
      {
        // Measures a bullet glyph in the inner button's font at this element's current DPI.
        FormattedText bulletText = new FormattedText("•", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(this.rbButton.FontFamily, this.rbButton.FontStyle, this.rbButton.FontWeight, this.rbButton.FontStretch), this.rbButton.FontSize, (Brush) Brushes.Black, VisualTreeHelper.GetDpi((Visual) this).PixelsPerDip);
        // Takes three quarters of the glyph height, rounds up and adds 4; for example, a height of
        // 13 gives 9.75, which becomes 10 and then 14.
        return Math.Ceiling(bulletText.Height - bulletText.Height / 4.0) + 4.0;
      }
    }

    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [Category(typeof (Properties.Resources), "Appearance")]
    [Cognex.Designer.Core.Bindable]
    [DisplayName(typeof (Properties.Resources), "FontSize")]
    public double FontSize_
    {
      get
      {
        return this.rbButton.FontSize;
      }
      set
      {
        this.rbButton.FontSize = value;
        this.OnPropertyChanged("FontSize");
        // BulletDecoratorSize is derived from the font size, so bindings to it are notified as
        // well.
        this.OnPropertyChanged("BulletDecoratorSize");
      }
    }

    [Category(typeof (Properties.Resources), "Appearance")]
    [DisplayName(typeof (Properties.Resources), "FontColor")]
    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [Cognex.Designer.Core.Bindable]
    public Color ForegroundColor
    {
      get
      {
        return this._foregroundColorStored;
      }
      set
      {
        // The value is stored before the brush is chosen, so a later re-evaluation brings back the
        // requested colour rather than the gray one.
        this._foregroundColorStored = value;
        // Gray is used only when the element is disabled and the runtime is running or the startup
        // info reports runtime mode; in any other case the stored colour is shown.
        if ((this.Runtime.Mode == RuntimeMode.Running || this.StartupInfo.IsRuntimeMode()) && !this.IsEnabled)
          this.ForegroundColor_ = (SolidColorBrush) SystemColors.GrayTextBrush;
        else
          this.ForegroundColor_ = new SolidColorBrush(value);
      }
    }

    // The brush actually applied to the inner button, read back as null if that button's
    // foreground is not a SolidColorBrush.
    private SolidColorBrush ForegroundColor_
    {
      get
      {
        return this.rbButton.Foreground as SolidColorBrush;
      }
      set
      {
        this.rbButton.Foreground = (Brush) value;
      }
    }

    [Category(typeof (Properties.Resources), "FrequentlyUsed")]
    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [DisplayName(typeof (Properties.Resources), "GroupName")]
    [Cognex.Designer.Core.Bindable]
    public string GroupName_
    {
      get
      {
        return this.rbButton.GroupName;
      }
      set
      {
        this.rbButton.GroupName = value;
      }
    }

    public double ScaleFactor
    {
      get
      {
        // A fresh default RadioButton supplies the reference font, so the result compares the
        // current font with the stock one.
        System.Windows.Controls.RadioButton defaultButton = new System.Windows.Controls.RadioButton();
        FormattedText buttonText = new FormattedText("•", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(this.rbButton.FontFamily, this.rbButton.FontStyle, this.rbButton.FontWeight, this.rbButton.FontStretch), this.rbButton.FontSize, (Brush) Brushes.Black, VisualTreeHelper.GetDpi((Visual) this).PixelsPerDip);
        FormattedText defaultText = new FormattedText("•", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(defaultButton.FontFamily, defaultButton.FontStyle, defaultButton.FontWeight, defaultButton.FontStretch), defaultButton.FontSize, (Brush) Brushes.Black, VisualTreeHelper.GetDpi((Visual) this).PixelsPerDip);
        double height1 = buttonText.Height;
        double height2 = defaultText.Height;
        // Ratio of the bullet height in the current font to its height in the default font.
        double num = height1 / height2;
        // Equals 0.8 × ratio + 0.2, which damps the scaling; a ratio of 1 stays 1, and a ratio of
        // 2 gives 1.8.
        return num - (num / 5.0 - 0.2);
      }
    }

    [Category(typeof (Properties.Resources), "FrequentlyUsed")]
    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [DisplayName(typeof (Properties.Resources), "State")]
    [Cognex.Designer.Core.Published]
    [Cognex.Designer.Core.Bindable]
    public bool State
    {
      get
      {
        // An indeterminate (null) IsChecked converts to false, so State only ever reports true or
        // false.
        return Convert.ToBoolean(this.rbButton.IsChecked);
      }
      set
      {
        this.rbButton.IsChecked = new bool?(value);
      }
    }

    [Category(typeof (Properties.Resources), "Behavior")]
    [DisplayName(typeof (Properties.Resources), "TabIndex")]
    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [Cognex.Designer.Core.Bindable]
    public int TabOrder
    {
      get
      {
        return this.rbButton.TabIndex;
      }
      set
      {
        this.rbButton.TabIndex = value;
      }
    }

    [Cognex.Designer.Core.Editable(DataDesignerOnly = false)]
    [Category(typeof (Properties.Resources), "Appearance")]
    [Cognex.Designer.Core.Bindable]
    [DisplayName(typeof (Properties.Resources), "Text")]
    public string Text
    {
      get
      {
        return this.rbButtonText.Text;
      }
      set
      {
        this.rbButtonText.Text = value;
      }
    }

    public RadioButton()
    {
      // Runtime is resolved first because the ForegroundColor setter and the event subscriptions
      // below both read it.
      this.Runtime = Locator.Current.GetInstance<IRuntime>();
      this.InitializeComponent();
      // Brush and stored colour start from the same system control-text colour, so they agree
      // before any colour is set.
      this.rbButton.Foreground = (Brush) SystemColors.ControlTextBrush;
      this._foregroundColorStored = SystemColors.ControlTextColor;
      this.Runtime.Started += new EventHandler<EventArgs>(this.RadioButton_RuntimeStartedOrStopped);
      this.Runtime.Stopped += new EventHandler<EventArgs>(this.RadioButton_RuntimeStartedOrStopped);
      this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.backgroundColorButton_IsEnabledChanged);
    }

    protected override ScriptablePoint[] GetAllScriptPoints()
    {
      ArgumentDescriptor mouseMoveSender = new ArgumentDescriptor("sender", typeof (object));
      ArgumentDescriptor mouseMoveArgs = new ArgumentDescriptor("e", typeof (EventArgs));
      // Both script points share this single argument list of sender and event args, matching the
      // two values that the Checked and Unchecked handlers pass.
      ArgumentDescriptor[] arguments = new ArgumentDescriptor[2]
      {
        mouseMoveSender,
        mouseMoveArgs
      };
      return new ScriptablePoint[5]
      {
        new ScriptablePoint("Checked_Script", "Checked_Script", Properties.Resources.CalledWhenTheRadioButtonIsChecked, arguments, typeof (void), false),
        new ScriptablePoint("Unchecked_Script", "Unchecked_Script", Properties.Resources.CalledWhenTheRadioButtonIsUnchecked, arguments, typeof (void), false),
        this.MouseMoveScriptPoint,
        this.MouseEnterScriptPoint,
        this.MouseLeaveScriptPoint
      };
    }

    protected override void SetFocus()
    {
      // Focus is forwarded to the inner button so keyboard input reaches the real control.
      this.rbButton.Focus();
    }

    private void rbButton_Checked(object sender, RoutedEventArgs e)
    {
      // The State change is raised before the script runs, so bindings already see the new value
      // while the script executes.
      this.OnPropertyChanged("State");
      this.RunScript("Checked_Script", new object[2]
      {
        sender,
        (object) e
      });
    }

    private void rbButton_Unchecked(object sender, RoutedEventArgs e)
    {
      this.OnPropertyChanged("State");
      this.RunScript("Unchecked_Script", new object[2]
      {
        sender,
        (object) e
      });
    }

    private void backgroundColorButton_IsEnabledChanged(object o, DependencyPropertyChangedEventArgs e)
    {
      // Reassigning the stored colour makes the setter choose between the gray brush and the real
      // colour for the new enabled state.
      this.ForegroundColor = this._foregroundColorStored;
    }

    private void RadioButton_RuntimeStartedOrStopped(object sender, EventArgs e)
    {
      // A runtime start or stop changes whether the disabled-gray rule applies, so the brush is
      // recomputed.
      this.ForegroundColor = this._foregroundColorStored;
    }
  }
}
