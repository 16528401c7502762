/*
 * Implements a designer button element that wraps an inner control, editButton, and exposes its
 * font, alignment, click and repeat settings as editable, bindable properties. A click first runs
 * the user's "Clicked" script and then the optional ClickCommand. The brush set is rebuilt from
 * the background colour and the chosen ButtonStyle whenever either one changes. The text colour is
 * recomputed from _onColor whenever the enabled state changes, the element loads, or the runtime
 * starts or stops, so disabled buttons show grey text only while the runtime is online.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Scripting;
using Color = System.Windows.Media.Color;

namespace Cognex.Designer.HMI.Controls
{
  using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  [TypeName("WPFButton")]
  [DisplayName(typeof (Resources), "Button")]
  [Description(typeof (Resources), "DisplaysConfigurableButtonWhereTheClickEventCanBe")]
  [Category(typeof (Resources), "UserInputs", "User Inputs")]
  public partial class Button : Element, IInternalObjectAccess
  {
    /// <summary>
    /// Holds the brush set used by the brush getters; it is set in the constructor, so those
    /// getters never see null.
    /// </summary>
    private ButtonBrush _brushes;
    private ButtonStyle _style = ButtonStyle.Normal;
    private DynamicCommand _clickCommand;
    private double _cornerRadius = 3.0;
    private bool _initControlEvents;
    /// <summary>
    /// Stores the configured font colour even while grey text is displayed, so the colour returns
    /// once the button is enabled again.
    /// </summary>
    private Color _onColor = Colors.Black;
    /// <summary>
    /// Base colour that GenerateBrushes passes to whichever brush class the current style selects.
    /// </summary>
    private Color _offColor = Color.FromArgb((byte) 255, (byte) 243, (byte) 243, (byte) 243);
    private string _text;

    public Button()
    {
      // Brushes are assigned before InitializeComponent, so anything that reads the brush
      // properties during setup finds a value.
      this.Brushes = new GradientButtonColors(this._offColor);
      this.InitializeComponent();
      // This must follow InitializeComponent because it attaches to editButton's Click event.
      this.SetupControlEvents();
      this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.Button_IsEnabledChanged);
      // The grey-text rule depends on Runtime.Mode, so the text colour is recomputed whenever the
      // runtime starts or stops while the button is loaded.
      this.Loaded += new RoutedEventHandler(this.Button_Loaded);
      this.Unloaded += new RoutedEventHandler(this.Button_Unloaded);
    }

    private void Button_Loaded(object sender, RoutedEventArgs e)
    {
      // Removing the handlers before adding them keeps one subscription per event, even when
      // Loaded fires more than once without an Unloaded in between.
      Runtime.Started -= new EventHandler<EventArgs>(this.Runtime_ModeChanged);
      Runtime.Stopped -= new EventHandler<EventArgs>(this.Runtime_ModeChanged);
      Runtime.Started += new EventHandler<EventArgs>(this.Runtime_ModeChanged);
      Runtime.Stopped += new EventHandler<EventArgs>(this.Runtime_ModeChanged);
      this.Foreground_ = this._onColor;
    }

    private void Button_Unloaded(object sender, RoutedEventArgs e)
    {
      // Detaching here means the runtime's event lists no longer reference a button that has left
      // the visual tree.
      Runtime.Started -= new EventHandler<EventArgs>(this.Runtime_ModeChanged);
      Runtime.Stopped -= new EventHandler<EventArgs>(this.Runtime_ModeChanged);
    }

    public Brush BackgroundBrush => (Brush) this._brushes.BackgroundBrush;

    [Category(typeof (Resources), "Appearance")]
    [Bindable]
    [DisplayName(typeof (Resources), "Background")]
    [Editable]
    public Color BackgroundColor1
    {
      get => this._offColor;
      set
      {
        this._offColor = value;
        this.OnPropertyChanged("BackgroundColor1");
        this.GenerateBrushes();
      }
    }

    /// <summary>
    /// Replacing the brush set raises change notifications for the colour properties that depend on
    /// it.
    /// </summary>
    public ButtonBrush Brushes
    {
      get => this._brushes;
      set
      {
        this._brushes = value;
        this.OnPropertyChanged("FlatBackgroundColor");
        this.OnPropertyChanged("FontColor");
        this.OnPropertyChanged("NormalBackgroundColor");
        this.OnPropertyChanged("BackgroundColor1");
      }
    }

    [DisplayName(typeof (Resources), "ButtonStyle")]
    [Category(typeof (Resources), "Appearance")]
    [Editable]
    public ButtonStyle BStyle
    {
      get => this._style;
      set
      {
        this._style = value;
        this.OnPropertyChanged("BStyle");
        this.GenerateBrushes();
      }
    }

    public Brush ClickBrush => this._brushes.ClickBrush;

    [Editable]
    [Expandable]
    [Category(typeof (Resources), "FrequentlyUsed")]
    [DisplayName(typeof (Resources), "ClickCommand")]
    public DynamicCommand ClickCommand
    {
      get => this._clickCommand;
      // The field is passed by reference so that UpdateDynamicCommand can replace the stored
      // command under the "ClickCommand" name.
      set => this.UpdateDynamicCommand(ref this._clickCommand, value, nameof (ClickCommand));
    }

    public Color ClickedBorderColor => Color.FromRgb((byte) 44, (byte) 98, (byte) 139 /*0x8B*/);

    [Editable]
    [DisplayName(typeof (Resources), "ClickMode")]
    [Category(typeof (Resources), "Behavior")]
    public ClickMode ClickMode
    {
      get => this.editButton.ClickMode;
      set => this.editButton.ClickMode = value;
    }

    [DisplayName(typeof (Resources), "CornerRadius")]
    [Editable]
    [Category(typeof (Resources), "Appearance")]
    [Bindable]
    public double CornerRadius
    {
      get => this._cornerRadius;
      set
      {
        this._cornerRadius = value;
        this.OnPropertyChanged("CornerRadius");
      }
    }

    [Editable]
    [Category(typeof (Resources), "Behavior")]
    [DisplayName(typeof (Resources), "RepeatDelay")]
    public int Delay
    {
      get => this.editButton.Delay;
      set => this.editButton.Delay = value;
    }

    public Brush DisabledBackgroundBrush => this._brushes.DisabledBrush;

    public Brush DisabledBorderBrush => (Brush) this._brushes.DisabledBorderBrush;

    [TypeEditor("Font")]
    [Editable]
    [Category(typeof (Resources), "Appearance")]
    [DisplayName(typeof (Resources), "Font")]
    [Bindable]
    public string Font
    {
      // Reading returns the FontFamily's ToString text, and writing builds a new FontFamily from
      // the given string.
      get => this.editButton.FontFamily.ToString();
      set => this.editButton.FontFamily = new FontFamily(value);
    }

    [Editable]
    [Bindable]
    [Category(typeof (Resources), "Appearance")]
    [DisplayName(typeof (Resources), "Bold")]
    public bool FontBold
    {
      // Any weight other than Bold reads as false, and writing false forces Normal, so a SemiBold
      // weight becomes Normal after a false value is written back.
      get => this.editButton.FontWeight == FontWeights.Bold;
      set => this.editButton.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
    }

    [Editable]
    [Bindable]
    [DisplayName(typeof (Resources), "FontSize")]
    [Category(typeof (Resources), "Appearance")]
    public double FontSize_
    {
      get => this.editButton.FontSize;
      set => this.editButton.FontSize = value;
    }

    [Bindable]
    [DisplayName(typeof (Resources), "FontColor")]
    [Category(typeof (Resources), "Appearance")]
    [Editable]
    public Color Foreground_
    {
      get => this._onColor;
      set
      {
        this._onColor = value;
        // Grey text needs both conditions. A disabled button in online mode gets GrayTextBrush,
        // while a disabled button in any other mode still shows the chosen colour.
        this.editButton.Foreground = !this.IsEnabled && Runtime.Mode == RuntimeMode.Online ? SystemColors.GrayTextBrush : new SolidColorBrush(value);
      }
    }

    [Category(typeof (Resources), "Appearance")]
    [DisplayName(typeof (Resources), "HorizontalAlignment")]
    [Editable]
    public HorizontalAlignment HorizontalTextAlignment
    {
      get => this.editButton.HorizontalContentAlignment;
      set
      {
        this.editButton.HorizontalContentAlignment = value;
        // TextAlignment is derived from this value, so its change is announced here.
        this.OnPropertyChanged(nameof (TextAlignment));
      }
    }

    public Color HoverBorderColor => Color.FromRgb((byte) 60, (byte) 127, (byte) 177);

    public Brush HoverBrush => this._brushes.HoverBrush;

    [DisplayName(typeof (Resources), "RepeatInterval")]
    [Editable]
    [Category(typeof (Resources), "Behavior")]
    public int Interval
    {
      get => this.editButton.Interval;
      set => this.editButton.Interval = value;
    }

    public Color NormalBorderColor => Color.FromRgb((byte) 112, (byte) 112, (byte) 112);

    [DisplayName(typeof (Resources), "TabIndex")]
    [Bindable]
    [Editable]
    [Category(typeof (Resources), "Behavior")]
    public int TabOrder
    {
      get => this.TabIndex;
      // This maps to the element's own TabIndex, not to editButton's.
      set => this.TabIndex = value;
    }

    [Editable]
    [Bindable]
    [Category(typeof (Resources), "FrequentlyUsed")]
    [DisplayName(typeof (Resources), "Text")]
    public string Text
    {
      get => this._text;
      set
      {
        this._text = value;
        this.OnPropertyChanged(nameof (Text));
      }
    }

    public TextAlignment TextAlignment
    {
      get
      {
        // Each HorizontalAlignment maps to the TextAlignment of the same name, except Stretch,
        // which maps to Justify. Any other value falls back to Left.
        switch (this.editButton.HorizontalContentAlignment)
        {
          case HorizontalAlignment.Center:
            return TextAlignment.Center;
          case HorizontalAlignment.Left:
            return TextAlignment.Left;
          case HorizontalAlignment.Right:
            return TextAlignment.Right;
          case HorizontalAlignment.Stretch:
            return TextAlignment.Justify;
          default:
            return TextAlignment.Left;
        }
      }
    }

    [Category(typeof (Resources), "Appearance")]
    [Editable]
    [DisplayName(typeof (Resources), "VerticalAlignment")]
    public VerticalAlignment VerticalTextAlignment
    {
      get => this.editButton.VerticalContentAlignment;
      set => this.editButton.VerticalContentAlignment = value;
    }

    public object GetInternalObject() => (object) this.editButton;

    protected override ScriptablePoint[] GetAllScriptPoints()
    {
      // The name "Clicked" must match the name Click_ passes to RunScript, or the user's click
      // script would not run.
      ScriptablePoint p = new ScriptablePoint("Clicked", "Clicked", Properties.Resources.ScriptThatRunsWhenTheButtonIsClicked, new ArgumentDescriptor[2]
      {
        new ArgumentDescriptor("sender", typeof (object)),
        new ArgumentDescriptor("e", typeof (EventArgs))
      }, typeof (void), false);
      // Only the click point is specific to this button; the three mouse points come from the base
      // element.
      return new ScriptablePoint[4]
      {
        p,
        this.MouseMoveScriptPoint,
        this.MouseEnterScriptPoint,
        this.MouseLeaveScriptPoint
      };
    }

    protected override void SetFocus()
    {
      // Focus goes to the inner control, which is the part that receives keyboard input.
      this.editButton.Focus();
    }

    private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      this.Foreground_ = this._onColor;
    }

    private void Click_(object sender, RoutedEventArgs e)
    {
      // The script runs before the command, so both see the same click, in that order.
      this.RunScript("Clicked", this, e);
      // The command is copied to a local first; when no command is set, only the script runs.
      DynamicCommand clickCommand = this.ClickCommand;
      if (clickCommand == null)
        return;
      clickCommand.Invoke();
    }

    private void Runtime_ModeChanged(object sender, EventArgs e)
    {
      this.Foreground_ = this._onColor;
    }

    private void SetupControlEvents()
    {
      // The flag keeps Click_ attached only once, even if this method is called again.
      if (this._initControlEvents)
        return;
      this._initControlEvents = true;
      this.editButton.Click += new RoutedEventHandler(this.Click_);
    }

    private void GenerateBrushes()
    {
      // Only Normal and Flat build new brushes; for any other value the existing brush set stays
      // as it is.
      if (this.BStyle == ButtonStyle.Normal)
        this.Brushes = new GradientButtonColors(this._offColor);
      else if (this.BStyle == ButtonStyle.Flat)
        this.Brushes = new FlatButtonColors(this._offColor);
      // These notifications are raised after either branch, and also when no branch ran.
      this.OnPropertyChanged("FlatBackgroundColor");
      this.OnPropertyChanged("FontColor");
      this.OnPropertyChanged("NormalBackgroundColor");
      this.OnPropertyChanged("BackgroundColor1");
    }

    /// <summary>
    /// The style chooses which brush class GenerateBrushes builds, gradient for Normal and flat for
    /// Flat.
    /// </summary>
    public enum ButtonStyle
    {
      Normal,
      Flat,
    }
  }
}
