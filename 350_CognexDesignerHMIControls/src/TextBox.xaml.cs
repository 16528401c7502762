/*
 * A designer HMI element that wraps the inner WPF text box `editTextbox` and exposes its
 * appearance and behavior as editable, bindable properties that read and write the inner control
 * directly. Mouse events and text changes on the inner box are forwarded to named scripts through
 * RunScript, and a text change also raises a "Text" property change while the box is editable.
 * When KeyBoardMode asks for it, a matching left click opens a TouchKeyboard dialog that starts
 * from the current text. If the dialog returns true, its text is written back through Text, which
 * fires the same change path as typing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.Scripting;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [TypeName("WPFTextBox")]
    [Category(typeof (Resources), "UserInputs", "User Inputs")]
    [Cognex.Designer.Core.Internal.AutoTagBindTarget("Text Box", true, "Text", new Type[] {typeof (string)})]
    [DisplayName(typeof (Resources), "TextBox")]
    [Description(typeof (Resources), "DisplaysAControlWhereTheUserCanEnterText")]
    public partial class TextBox : Element
    {
      // Guards InitializeAllEvents so handlers are attached only once; a second call would
      // otherwise make every event run its script twice.
      private bool eventsInitialized;
      private IWindowManager windowManager;
      private bool wrapText;
      // Backing value for KeyBoardMode; it defaults to None, so no keyboard pops up until it is
      // set.
      private TextBox.PopupBehavior keyBoardMode;

      public TextBox()
      {
        // InitializeComponent must come first because it creates `editTextbox`, which the
        // following lines use.
        this.InitializeComponent();
        this.windowManager = Locator.Current.GetInstance<IWindowManager>((string) null);
        this.editTextbox.UndoLimit = 100;
        this.InitializeAllEvents();
      }

      [Bindable]
      [Editable]
      [DisplayName(typeof (Resources), "Background")]
      [Category(typeof (Resources), "Appearance")]
      public Color Background_
      {
        // The getter assumes the inner brush is a SolidColorBrush; any other brush type makes this
        // cast throw.
        get => ((SolidColorBrush) this.editTextbox.Background).Color;
        set => this.editTextbox.Background = (System.Windows.Media.Brush) new SolidColorBrush(value);
      }

      [Category(typeof (Resources), "Appearance")]
      [Editable]
      [Bindable]
      [TypeEditor("Font", new object[] {})]
      [DisplayName(typeof (Resources), "Font")]
      public string Font
      {
        get => this.editTextbox.FontFamily.ToString();
        set => this.editTextbox.FontFamily = new FontFamily(value);
      }

      [Bindable]
      [DisplayName(typeof (Resources), "Bold")]
      [Editable]
      [Category(typeof (Resources), "Appearance")]
      public bool FontBold
      {
        // Only exactly Bold reads as true, so a SemiBold weight reads false, and writing false
        // then resets it to Normal.
        get => this.editTextbox.FontWeight == FontWeights.Bold;
        set => this.editTextbox.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
      }

      [DisplayName(typeof (Resources), "FontSize")]
      [Category(typeof (Resources), "Appearance")]
      [Editable]
      [Bindable]
      public double FontSize_
      {
        get => this.editTextbox.FontSize;
        set => this.editTextbox.FontSize = value;
      }

      [Bindable]
      [DisplayName(typeof (Resources), "Foreground")]
      [Category(typeof (Resources), "Appearance")]
      [Editable]
      public Color Foreground_
      {
        // Like Background_, this getter throws if the foreground brush is not a SolidColorBrush.
        get => ((SolidColorBrush) this.editTextbox.Foreground).Color;
        set => this.editTextbox.Foreground = (System.Windows.Media.Brush) new SolidColorBrush(value);
      }

      [Category(typeof (Resources), "Appearance")]
      [DisplayName(typeof (Resources), "HorizontalAlignment")]
      [Editable]
      public System.Windows.HorizontalAlignment HorizontalTextAlignment
      {
        get => ((Control) this.editTextbox).HorizontalContentAlignment;
        set => ((Control) this.editTextbox).HorizontalContentAlignment = value;
      }

      [Category(typeof (Resources), "Appearance")]
      [Bindable]
      [DisplayName("IsReadOnly")]
      [Editable]
      public bool IsReadOnly
      {
        get => this.editTextbox.IsReadOnly;
        set => this.editTextbox.IsReadOnly = value;
      }

      [Bindable]
      [Category(typeof (Resources), "Behavior")]
      [DisplayName(typeof (Resources), "PopupKeyboard")]
      [Editable]
      public TextBox.PopupBehavior KeyBoardMode
      {
        get => this.keyBoardMode;
        set => this.keyBoardMode = value;
      }

      [Editable]
      [Category(typeof (Resources), "Behavior")]
      [DisplayName(typeof (Resources), "MaxLength")]
      [Description(typeof (Resources), "TheMaximumNumberOfCharactersThatCanBeManuallyEnteredIntoTheTextBox")]
      [Bindable]
      public int MaximumLength
      {
        get => this.editTextbox.MaxLength;
        set => this.editTextbox.MaxLength = value;
      }

      [DisplayName(typeof (Resources), "TabIndex")]
      [Editable]
      [Category(typeof (Resources), "Behavior")]
      [Bindable]
      public int TabOrder
      {
        get => this.editTextbox.TabIndex;
        set => this.editTextbox.TabIndex = value;
      }

      [Dispatcher("UI")]
      [Editable]
      [Bindable]
      [Published]
      [DisplayName(typeof (Resources), "Text")]
      [Category(typeof (Resources), "FrequentlyUsed")]
      public string Text
      {
        get => this.editTextbox.Text;
        set => this.editTextbox.Text = value;
      }

      [DisplayName(typeof (Resources), "VerticalAlignment")]
      [Editable]
      [Category(typeof (Resources), "Appearance")]
      public System.Windows.VerticalAlignment VerticalTextAlignment
      {
        get => ((Control) this.editTextbox).VerticalContentAlignment;
        set => ((Control) this.editTextbox).VerticalContentAlignment = value;
      }

      [DisplayName(typeof (Resources), "WrapText")]
      [Bindable]
      [Category(typeof (Resources), "Appearance")]
      [Editable]
      public bool WrapText
      {
        // The flag is kept in its own field rather than read back from TextWrapping, so the getter
        // returns whatever was last assigned.
        get => this.wrapText;
        set
        {
          this.wrapText = value;
          // True maps to WrapWithOverflow rather than Wrap, so a single word longer than the line
          // is not broken.
          this.editTextbox.TextWrapping = !this.wrapText ? TextWrapping.NoWrap : TextWrapping.WrapWithOverflow;
        }
      }

      // Only the OnChange point is declared here; the mouse handlers below call RunScript with
      // names that do not appear in this list.
      protected override ScriptablePoint[] GetScriptPoints()
      {
        ScriptablePoint scriptablePoint = new ScriptablePoint(Cognex.Designer.HMI.Controls.Properties.Resources.TextBox_OnChange, "OnChange", Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheTextInTheTextboxHasBeenChanged, false);
        // The first constructor argument, Resources.TextBox_OnChange, is the same name
        // TextBox_TextChanged passes to RunScript, which links the declared point to the handler.
        return new ScriptablePoint[1]{ scriptablePoint };
      }

      protected override void SetFocus() => this.editTextbox.Focus();

      private void MouseDownEvent(object sender, MouseButtonEventArgs e) => this.RunScript("OnMouseDown", new object[2]
      {
        sender,
        (object) e
      });

      private void MouseEnterEvent(object sender, MouseEventArgs e) => this.RunScript("OnMouseEnter", new object[2]
      {
        sender,
        (object) e
      });

      private void MouseLeaveEvent(object sender, MouseEventArgs e) => this.RunScript("OnMouseLeave", new object[2]
      {
        sender,
        (object) e
      });

      private void MouseMoveEvent(object sender, MouseEventArgs e) => this.RunScript("OnMouseMove", new object[2]
      {
        sender,
        (object) e
      });

      private void MouseUpEvent(object sender, MouseButtonEventArgs e) => this.RunScript("OnMouseUp", new object[2]
      {
        sender,
        (object) e
      });

      private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
      {
        // When RunEnabled is false, text changes raise neither the property change nor the script.
        if (!this.RunEnabled)
          return;
        // A read-only box still runs the OnChange script, but it does not raise a "Text" property
        // change.
        if (!this.IsReadOnly)
          this.OnPropertyChanged("Text");
        this.RunScript(Cognex.Designer.HMI.Controls.Properties.Resources.TextBox_OnChange, new object[2]
        {
          sender,
          (object) e
        });
      }

      private void InitializeAllEvents()
      {
        if (this.eventsInitialized)
          return;
        this.eventsInitialized = true;
        // Passing true for handledEventsToo lets MouseDown and MouseUp reach these handlers even
        // after the inner text box has marked them handled.
        this.editTextbox.AddHandler(UIElement.MouseDownEvent, (Delegate) new MouseButtonEventHandler(this.MouseDownEvent), true);
        this.editTextbox.AddHandler(UIElement.MouseUpEvent, (Delegate) new MouseButtonEventHandler(this.MouseUpEvent), true);
        this.editTextbox.TextChanged += new TextChangedEventHandler(this.TextBox_TextChanged);
        // The preview event is used so the keyboard check runs before the text box processes the
        // click itself.
        this.editTextbox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.TextBox_PreviewMouseLeftButtonDown);
        this.editTextbox.MouseEnter += new MouseEventHandler(this.MouseEnterEvent);
        this.editTextbox.MouseMove += new MouseEventHandler(this.MouseMoveEvent);
        this.editTextbox.MouseLeave += new MouseEventHandler(this.MouseLeaveEvent);
      }

      private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
        // The three clauses are checked in turn. None never opens the keyboard, DoubleClick opens
        // it only when ClickCount is 2, and SingleClick opens it only when ClickCount is 1. For
        // example, a double click in SingleClick mode opens the keyboard on the first press, where
        // ClickCount is 1, and skips the second, where it is 2. A triple click in DoubleClick mode
        // reaches ClickCount 3 and opens nothing.
        if (this.KeyBoardMode != TextBox.PopupBehavior.None && (this.KeyBoardMode != TextBox.PopupBehavior.DoubleClick || e.ClickCount == 2) && (this.KeyBoardMode != TextBox.PopupBehavior.SingleClick || e.ClickCount == 1))
        {
          TouchKeyboard touchKeyboard = new TouchKeyboard();
          touchKeyboard.Text = this.Text;
          touchKeyboard.Zoom = 1.0;
          touchKeyboard.Topmost = true;
          // BeginInvoke defers the modal dialog until the current mouse event has finished,
          // instead of blocking inside the handler.
          this.Dispatcher.BeginInvoke((Delegate) new Action(() =>
          {
            // The text is copied back only when the dialog result is true; false or null leaves
            // Text unchanged. Writing Text raises TextChanged, which runs the change script.
            if (this.windowManager.ShowCenteredDialog((Window) touchKeyboard) == true)
              this.Text = touchKeyboard.Text;
          }), Array.Empty<object>());
        }
      }

      // Chooses which left click, if any, opens the touch keyboard in
      // TextBox_PreviewMouseLeftButtonDown.
      public enum PopupBehavior
      {
        None,
        SingleClick,
        DoubleClick,
      }
    }
}
