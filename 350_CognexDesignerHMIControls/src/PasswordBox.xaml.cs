/*
 * Wraps the editTextbox control from the XAML in a designer element whose properties read and
 * write that inner control directly, so no separate copy of the password or its styling is kept
 * here. The constructor builds the XAML tree, resolves the window manager from the service locator
 * and then attaches handlers to editTextbox, which must already exist by then. Password changes go
 * to passwordChangedHandler, which reports the change and runs the Textchanged script point. Mouse
 * events are forwarded to scripts by name, and a left press can open a touch keyboard dialog whose
 * accepted text replaces the password.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.Scripting;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Controls
{
  using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  /// <summary>  
  /// Interaction logic for PasswordBox.xaml  
  /// </summary>  
  [Description(typeof (Resources), "DisplaysATextBoxWherePasswordsCanBeEntered")]
  [Category(typeof (Resources), "UserInputs", "User Inputs")]
  [DisplayName(typeof (Resources), "PasswordBox")]
  [TypeName("WPFPasswordBox")]
  public partial class PasswordBox : Element
  {
    /// <summary>
    /// Resolved once in the constructor and used only to show the touch keyboard dialog.
    /// </summary>
    private readonly IWindowManager _dialogManager;
    /// <summary>
    /// Guards registerEvents so handlers are attached at most once; a second subscription would
    /// make every event run its script twice.
    /// </summary>
    private bool _eventsRegistered;

    public PasswordBox()
    {
      this.InitializeComponent();
      this._dialogManager = (IWindowManager) Locator.Current.GetInstance<IWindowManager>();
      this.registerEvents();
    }

    [DisplayName(typeof (Resources), "Background")]
    [Category(typeof (Resources), "Appearance")]
    [Editable(true)]
    [Bindable(true)]
    public System.Windows.Media.Color Background_
    {
      // Assumes the background is a SolidColorBrush, which the setter below always stores.
      get => ((SolidColorBrush) this.editTextbox.Background).Color;
      set
      {
        this.editTextbox.Background = (System.Windows.Media.Brush) new SolidColorBrush(value);
      }
    }

    [TypeEditor("Font", new object[] {})]
    [Bindable(true)]
    [Category(typeof (Resources), "Appearance")]
    [Editable(true)]
    [DisplayName(typeof (Resources), "Font")]
    public string Font
    {
      get => this.editTextbox.FontFamily.ToString();
      // The setter builds a FontFamily from a family name string, and the getter returns that
      // family's string form.
      set => this.editTextbox.FontFamily = new FontFamily(value);
    }

    [Editable(true)]
    [DisplayName(typeof (Resources), "FontSize")]
    [Bindable(true)]
    [Category(typeof (Resources), "Appearance")]
    public double FontSize_
    {
      get => this.editTextbox.FontSize;
      set
      {
        this.editTextbox.FontSize = value;
      }
    }

    [Bindable(true)]
    [Category(typeof (Resources), "Appearance")]
    [DisplayName(typeof (Resources), "Foreground")]
    [Editable(true)]
    public System.Windows.Media.Color Foreground_
    {
      get => ((SolidColorBrush) this.editTextbox.Foreground).Color;
      set => this.editTextbox.Foreground = (System.Windows.Media.Brush) new SolidColorBrush(value);
    }

    [Category(typeof (Resources), "Appearance")]
    [Editable(true)]
    [DisplayName(typeof (Resources), "HorizontalAlignment")]
    public System.Windows.HorizontalAlignment HorizontalTextAlignment
    {
      get => this.editTextbox.HorizontalContentAlignment;
      set => this.editTextbox.HorizontalContentAlignment = value;
    }

    [Category(typeof (Resources), "Behavior")]
    [Bindable(true)]
    [Editable(true)]
    [DisplayName(typeof (Resources), "PopupKeyboard")]
    public PasswordBox.PopupBehavior KeyBoardMode { get; set; }

    [Dispatcher("UI")]
    [Published]
    [Bindable(true)]
    [Category(typeof (Resources), "FrequentlyUsed")]
    [DisplayName(typeof (Resources), "Password")]
    [Editable(true)]
    public string Password
    {
      get => this.editTextbox.Password;
      set
      {
        // Returns early when the value compares equal, so rebinding the same password avoids a
        // write to the inner control and any change notification it would cause.
        if (string.Compare(this.editTextbox.Password, value) == 0)
          return;
        this.editTextbox.Password = value;
      }
    }

    [Bindable(true)]
    [DisplayName(typeof (Resources), "TabIndex")]
    [Category(typeof (Resources), "Behavior")]
    [Editable(true)]
    public int TabOrder
    {
      get => this.editTextbox.TabIndex;
      set => this.editTextbox.TabIndex = value;
    }

    [Editable(true)]
    [DisplayName(typeof (Resources), "VerticalAlignment")]
    [Category(typeof (Resources), "Appearance")]
    public System.Windows.VerticalAlignment VerticalTextAlignment
    {
      get => this.editTextbox.VerticalContentAlignment;
      set => this.editTextbox.VerticalContentAlignment = value;
    }

    /// <summary>
    /// Declares the single script point; its key Textchanged must match the name passed to
    /// RunScript in passwordChangedHandler.
    /// </summary>
    protected override ScriptablePoint[] GetScriptPoints() => new ScriptablePoint[1]
    {
      new ScriptablePoint("Textchanged", "Text Changed", Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheTextInThePasswordHasBeen, false)
    };

    protected override void SetFocus() => this.editTextbox.Focus();

    private void editTextbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (this.KeyBoardMode == PasswordBox.PopupBehavior.None)
        return;
      // ClickCount is 1 on a first press and 2 on a quick second press, so in DoubleClick mode the
      // first press returns below and the second opens the keyboard, while in SingleClick mode the
      // second press of a double click opens nothing.
      bool singleClick = e.ClickCount == 1 && this.KeyBoardMode == PasswordBox.PopupBehavior.SingleClick;
      bool doubleClick = e.ClickCount == 2 && this.KeyBoardMode == PasswordBox.PopupBehavior.DoubleClick;
      if (!singleClick && !doubleClick)
        return;
      // The keyboard starts from the current password in password-entry mode, and Topmost keeps it
      // above other windows.
      TouchKeyboard keyboard = new TouchKeyboard();
      keyboard.Text = this.Password;
      keyboard.IsPasswordEntry = true;
      keyboard.Zoom = 1.0;
      ((Window) keyboard).Topmost = true;
      // BeginInvoke defers the dialog so this mouse handler returns and the press completes before
      // the dialog is shown.
      this.Dispatcher.BeginInvoke((Delegate) new System.Action(() =>
      {
        bool? result = this._dialogManager.ShowCenteredDialog((Window) keyboard);
        // Only an accepted dialog copies the text back; false or null leaves the password
        // unchanged, and assigning through Password reuses the equality check.
        if (result == true)
          this.Password = keyboard.Text;
      }), Array.Empty<object>());
    }

    private void passwordChangedHandler(object sender, RoutedEventArgs e)
    {
      // When RunEnabled is false, a change is neither reported nor scripted.
      if (!this.RunEnabled)
        return;
      // Reports the change under the property name Password, then runs the Textchanged script with
      // the original sender and event args.
      this.OnPropertyChanged("Password");
      this.RunScript("Textchanged", sender, (object) e);
    }

    private void registerEvents()
    {
      if (this._eventsRegistered)
        return;
      this._eventsRegistered = true;
      this.editTextbox.MouseEnter += new MouseEventHandler(this.EditTextbox_MouseEnter);
      // Attached with handledEventsToo set to true, so scripts still receive MouseDown and MouseUp
      // even when the inner control marks those events handled.
      this.editTextbox.AddHandler(UIElement.MouseDownEvent, (Delegate) new MouseButtonEventHandler(this.EditTextbox_MouseDown), true);
      this.editTextbox.PasswordChanged += new RoutedEventHandler(this.passwordChangedHandler);
      this.editTextbox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.editTextbox_PreviewMouseLeftButtonDown);
      this.editTextbox.MouseMove += new MouseEventHandler(this.editTextbox_MouseMove);
      this.editTextbox.MouseLeave += new MouseEventHandler(this.editTextbox_MouseLeave);
      this.editTextbox.AddHandler(UIElement.MouseUpEvent, (Delegate) new MouseButtonEventHandler(this.editTextbox_MouseUp), true);
    }

    /// <summary>
    /// This and the four handlers below forward the raw mouse event to the script named after that
    /// event, with the inner control as sender.
    /// </summary>
    private void editTextbox_MouseUp(object sender, MouseButtonEventArgs e)
    {
      this.RunScript("MouseUp", sender, (object) e);
    }

    private void editTextbox_MouseLeave(object sender, MouseEventArgs e)
    {
      this.RunScript("MouseLeave", sender, (object) e);
    }

    private void editTextbox_MouseMove(object sender, MouseEventArgs e)
    {
      this.RunScript("MouseMove", sender, (object) e);
    }

    private void EditTextbox_MouseDown(object sender, MouseButtonEventArgs e)
    {
      this.RunScript("MouseDown", sender, (object) e);
    }

    private void EditTextbox_MouseEnter(object sender, MouseEventArgs e)
    {
      this.RunScript("MouseEnter", sender, (object) e);
    }

    /// <summary>
    /// Controls the behavior of the password box with respect to the touch keyboard. 
    /// </summary>
    public enum PopupBehavior
    {
      /// <summary>
      /// None disables the popup; SingleClick and DoubleClick open it on a press whose click count
      /// is 1 or 2 respectively.
      /// </summary>
      None,
      SingleClick,
      DoubleClick,
    }
  }
}
