/*
 * Wraps a WPF text box, editTextbox, as a designer element whose bindable properties mostly read
 * and write that inner control directly. KeyBoardMode lives only in a field, and WrapText keeps a
 * field alongside the control's wrapping setting. SetupEventHandlers wires the control's mouse and
 * text events, once, to handlers that run named scripts through RunScript. Text edits also raise a
 * property change for Text. A left click can open a touch keyboard dialog, and text accepted there
 * is written back through Text, which fires the text-changed path again.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.Scripting;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.Controls;
using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

[TypeName("WPFTextBox")]
[Category(typeof(Resources), "UserInputs", "User Inputs")]
[AutoTagBindTarget("Text Box", true, "Text", new Type[] { typeof(string) })]
[DisplayName(typeof(Resources), "TextBox")]
[Description(typeof(Resources), "DisplaysAControlWhereTheUserCanEnterText")]
public partial class TextBox : Element
{
    // Set by SetupEventHandlers on its first call so that later calls add no duplicate handlers.
    private bool _initialized;

    private IWindowManager _windowManager;

    private bool _wrapText;

    // Starts as None, the enum's zero value, so no keyboard pops up until this is set.
    private PopupBehavior _keyBoardMode;

    [Bindable]
    [DisplayName(typeof(Resources), "Background")]
    [Category(typeof(Resources), "Appearance")]
    [Editable(default)]
    public System.Windows.Media.Color Background_
    {
        get
        {
            // The cast requires the control's Background to be a SolidColorBrush; any other brush
            // type makes the getter throw InvalidCastException.
            return ((System.Windows.Media.SolidColorBrush)editTextbox.Background).Color;
        }
        set
        {
            // Each set replaces the brush with a new solid brush, so a gradient or image brush set
            // elsewhere is lost.
            editTextbox.Background = new System.Windows.Media.SolidColorBrush(value);
        }
    }

    [Category(typeof(Resources), "Appearance")]
    [Bindable]
    [TypeEditor("Font")]
    [DisplayName(typeof(Resources), "Font")]
    [Editable(default)]
    public string Font
    {
        get
        {
            return editTextbox.FontFamily.ToString();
        }
        set
        {
            editTextbox.FontFamily = new System.Windows.Media.FontFamily(value);
        }
    }

    [Editable(default)]
    [Bindable]
    [DisplayName(typeof(Resources), "Bold")]
    [Category(typeof(Resources), "Appearance")]
    public bool FontBold
    {
        get
        {
            // Only an exact Bold weight reads as true; a weight such as SemiBold or Black reads as
            // false, and writing that false back sets Normal.
            return editTextbox.FontWeight == System.Windows.FontWeights.Bold;
        }
        set
        {
            if (value)
            {
                editTextbox.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                editTextbox.FontWeight = System.Windows.FontWeights.Normal;
            }
        }
    }

    [Category(typeof(Resources), "Appearance")]
    [Bindable]
    [Editable(default)]
    [DisplayName(typeof(Resources), "FontSize")]
    public double FontSize_
    {
        get
        {
            return editTextbox.FontSize;
        }
        set
        {
            editTextbox.FontSize = value;
        }
    }

    [Category(typeof(Resources), "Appearance")]
    [Editable(default)]
    [Bindable]
    [DisplayName(typeof(Resources), "Foreground")]
    public System.Windows.Media.Color Foreground_
    {
        get
        {
            // Like Background_, this needs a SolidColorBrush on the control or the cast throws.
            return ((System.Windows.Media.SolidColorBrush)editTextbox.Foreground).Color;
        }
        set
        {
            editTextbox.Foreground = new System.Windows.Media.SolidColorBrush(value);
        }
    }

    [DisplayName(typeof(Resources), "HorizontalAlignment")]
    [Editable(default)]
    [Category(typeof(Resources), "Appearance")]
    public System.Windows.HorizontalAlignment HorizontalTextAlignment
    {
        get
        {
            return editTextbox.HorizontalContentAlignment;
        }
        set
        {
            editTextbox.HorizontalContentAlignment = value;
        }
    }

    [DisplayName("IsReadOnly")]
    [Category(typeof(Resources), "Appearance")]
    [Editable(default)]
    [Bindable]
    public bool IsReadOnly
    {
        get
        {
            return editTextbox.IsReadOnly;
        }
        set
        {
            editTextbox.IsReadOnly = value;
        }
    }

    [Category(typeof(Resources), "Behavior")]
    [Bindable]
    [Editable(default)]
    [DisplayName(typeof(Resources), "PopupKeyboard")]
    public PopupBehavior KeyBoardMode
    {
        get
        {
            return _keyBoardMode;
        }
        set
        {
            _keyBoardMode = value;
        }
    }

    [Editable(default)]
    [DisplayName(typeof(Resources), "MaxLength")]
    [Category(typeof(Resources), "Behavior")]
    [Description(typeof(Resources), "TheMaximumNumberOfCharactersThatCanBeManuallyEnteredIntoTheTextBox")]
    [Bindable]
    public int MaximumLength
    {
        get
        {
            // Forwards to WPF MaxLength, where 0 means no limit; the limit applies to typing, not
            // to text assigned through Text.
            return editTextbox.MaxLength;
        }
        set
        {
            editTextbox.MaxLength = value;
        }
    }

    [Category(typeof(Resources), "Behavior")]
    [DisplayName(typeof(Resources), "TabIndex")]
    [Bindable]
    [Editable(default)]
    public int TabOrder
    {
        get
        {
            // Maps onto the inner control's TabIndex, so tab order is decided among sibling WPF
            // controls.
            return editTextbox.TabIndex;
        }
        set
        {
            editTextbox.TabIndex = value;
        }
    }

    [Editable(default)]
    [Bindable]
    [DisplayName(typeof(Resources), "Text")]
    [Category(typeof(Resources), "FrequentlyUsed")]
    [Dispatcher("UI")]
    [Published]
    public string Text
    {
        get
        {
            return editTextbox.Text;
        }
        set
        {
            editTextbox.Text = value;
        }
    }

    [DisplayName(typeof(Resources), "VerticalAlignment")]
    [Editable(default)]
    [Category(typeof(Resources), "Appearance")]
    public System.Windows.VerticalAlignment VerticalTextAlignment
    {
        get
        {
            return editTextbox.VerticalContentAlignment;
        }
        set
        {
            editTextbox.VerticalContentAlignment = value;
        }
    }

    [Category(typeof(Resources), "Appearance")]
    [Bindable]
    [Editable(default)]
    [DisplayName(typeof(Resources), "WrapText")]
    public bool WrapText
    {
        get
        {
            return _wrapText;
        }
        set
        {
            _wrapText = value;
            // WrapWithOverflow breaks only between words, so a single word longer than the box
            // still runs past its edge rather than being split.
            editTextbox.TextWrapping = (_wrapText ? System.Windows.TextWrapping.WrapWithOverflow : System.Windows.TextWrapping.NoWrap);
        }
    }

    // Declares the one script point this element exposes; its name matches the one OnTextChanged
    // passes to RunScript.
    protected override ScriptablePoint[] GetScriptPoints()
    {
        var arg = new ScriptablePoint("Text_Changed", "Text_Changed", Resources.RunsTheScriptWhenTheTextInTheTextboxHasBeenChanged, false);
        return new ScriptablePoint[1] { arg };
    }

    protected override void SetFocus()
    {
        editTextbox.Focus();
    }

    private void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        RunScript("MouseDown", sender, e);
    }

    private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        RunScript("MouseEnter", sender, e);
    }

    private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        RunScript("MouseLeave", sender, e);
    }

    private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
        RunScript("MouseMove", sender, e);
    }

    private void OnMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        RunScript("MouseUp", sender, e);
    }

    // Does nothing while RunEnabled is false. A read-only box skips the Text property-change
    // notification but still runs the Text_Changed script.
    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        if (!base.RunEnabled)
        {
            return;
        }
        if (!IsReadOnly)
        {
            base.OnPropertyChanged("Text");
        }
        RunScript("Text_Changed", sender, e);
    }

    // The mouse down and mouse up handlers use handledEventsToo because the WPF TextBox marks
    // those events as handled itself, and a plain += subscription would then never fire.
    private void SetupEventHandlers()
    {
        if (_initialized)
        {
            return;
        }
        _initialized = true;
        editTextbox.AddHandler(UIElement.MouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(OnMouseDown), handledEventsToo: true);
        editTextbox.AddHandler(UIElement.MouseUpEvent, new System.Windows.Input.MouseButtonEventHandler(OnMouseUp), handledEventsToo: true);
        editTextbox.TextChanged += OnTextChanged;
        // The preview event is used for the keyboard popup because it arrives before the TextBox
        // handles the click.
        editTextbox.PreviewMouseLeftButtonDown += OnMouseDownForHelpKeyboard;
        editTextbox.MouseEnter += OnMouseEnter;
        editTextbox.MouseMove += OnMouseMove;
        editTextbox.MouseLeave += OnMouseLeave;
    }

    // The popup opens only when the click count matches the mode. With SingleClick it opens on
    // ClickCount 1, and with DoubleClick only on ClickCount 2, so a triple click under DoubleClick
    // opens nothing.
    private void OnMouseDownForHelpKeyboard(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (KeyBoardMode == PopupBehavior.None)
        {
            return;
        }
        bool showKeyboard = (e.ClickCount == 1 && KeyBoardMode == PopupBehavior.SingleClick)
            || (e.ClickCount == 2 && KeyBoardMode == PopupBehavior.DoubleClick);
        if (showKeyboard)
        {
            // The keyboard window starts with the current text, at zoom 1.0 and above other
            // windows.
            var window = new TouchKeyboard
            {
                Text = Text,
                Zoom = 1.0,
                Topmost = true
            };
            // BeginInvoke queues the modal dialog until after the current mouse event finishes, so
            // the click is not held up while the dialog is open.
            base.Dispatcher.BeginInvoke(new Action(delegate
            {
                bool? result = _windowManager.ShowCenteredDialog(window);
                // A dialog result of true copies the keyboard's text into Text. A result of false
                // or null leaves the text unchanged.
                if (result.GetValueOrDefault())
                {
                    // Assigning Text fires TextChanged, so the property change and the
                    // Text_Changed script run as they do for typed input.
                    Text = window.Text;
                }
            }));
        }
    }

    // Selects which left-click count opens the touch keyboard. The numeric values equal the
    // ClickCount each mode waits for.
    public enum PopupBehavior
    {
        None = 0,
        SingleClick = 1,
        DoubleClick = 2
    }
}
