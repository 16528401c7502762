using System.Windows.Media;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
  /// <summary>
  /// TextBox widget.
  /// </summary>
  [TypeName("CjsTextBox")]
  [DisplayName("TextBox")]
  [Category("Controls")]
  [DefaultComponentName("TextBox")]
  [Description(typeof(ControlResources), "CjsTextBoxProxy_Description")]
  public partial class CjsTextBoxProxy : CjsControlWithFontProxy {
    /// <summary>
    /// Gets or sets the textual value of a TextBox.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Text")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Text_Category")]
    [Published(Cognex.Designer.Core.Tags.TagCreationOption.Input)]
    public string Text {
      // Returns the stored text as is; null is passed through, and the setter compares by string
      // value, so assigning an equal string raises no change.
      get => _textValue;
      set {
        // The guard keeps NotifyChange from firing when a binding writes back the same value,
        // which would otherwise trigger another binding pass.
        if (value != _textValue) {
          _textValue = value;
          NotifyChange(nameof(Text));
        }
      }
    }

    /// <summary>
    /// Size of the font used to display the control.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Font Size")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_FontSize_Category")]
    public override int FontSize {
      // Overrides the base font size so this widget can carry its own saved and bindable
      // attributes; the value is not range-checked here.
      get => _fontSizeValue;
      set {
        if (value != _fontSizeValue) {
          _fontSizeValue = value;
          NotifyChange(nameof(FontSize));
        }
      }
    }

    /// <summary>
    /// Gets or sets the border thickness of the TextBox Control.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Border Size")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderSize_Category")]
    public override int BorderSize {
      get => _borderSize;
      set {
        // Zero or negative sizes are stored unchanged; only a different value raises a change.
        if (value != _borderSize) {
          _borderSize = value;
          NotifyChange(nameof(BorderSize));
        }
      }
    }

    /// <summary>
    /// Gets or sets the border's color of the TextBox Control.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Border Color")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_BorderColor_Category")]
    public override CjsColor BorderColor {
      get => _borderColor;
      set {
        // Equals is used because CjsColor may not define the equality operators; equal colors
        // raise no change.
        if (!Equals(value, _borderColor)) {
          _borderColor = value;
          NotifyChange(nameof(BorderColor));
        }
      }
    }

    /// <summary>
    /// Gets or sets the alignment of a TextBox in its layout container.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Text Alignment")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_TextAlignment_Category")]
    public override CjsTextAlignment TextAlignment {
      get => _textAlignment;
      set {
        // An alignment equal to the stored one is ignored, so no notification is sent.
        if (!Equals(value, _textAlignment)) {
          _textAlignment = value;
          NotifyChange(nameof(TextAlignment));
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the text value is displayed as a password.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Password")]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_Password_Category")]
    public bool Password {
      get => _password;
      set {
        // Toggling this only changes how the text is shown; Text itself keeps the plain value.
        if (value != _password) {
          _password = value;
          NotifyChange(nameof(Password));
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum allowable length of the edit text field in the TextBox.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Max Length")]
    [TypeEditor("int", 0, 65535)]
    [Category(typeof(ControlResources), "CjsTextBoxProxy_Props_MaxLength_Category")]
    public int MaxLength {
      // The editor limits input to 0 through 65535, but a bound or loaded value outside that range
      // is still stored, because the setter does not check it.
      get => _maxLength;
      set {
        if (value != _maxLength) {
          _maxLength = value;
          NotifyChange(nameof(MaxLength));
        }
      }
    }
  }
}
