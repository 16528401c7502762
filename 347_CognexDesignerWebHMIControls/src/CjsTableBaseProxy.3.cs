using System;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls {
/// <summary>
/// This is the base class element for all tables.
/// </summary>
[Category("parse_error")]
[DisplayName("parse_error")]
[Description(typeof(ControlResources), "CjsTableBaseProxy_Description")]
[TypeName("CjsTableBase")]
public abstract class CjsTableBaseProxy : CjsControlWithFontProxy {

    /// <summary>
    /// Backing fields for every table setting. Each setter below raises NotifyChange only when the
    /// new value differs from the stored one.
    /// </summary>
    private CjsBorderStyle _CellBorderStyle;
    private int _CellBorderSize;
    private CjsColor _CellBorderColor;
    private CjsColor _FontColor;
    private CjsColor _HeaderBackgroundColor;
    private CjsColor _HeaderFontColor;
    private CjsColor _BackgroundColor;
    private string _FontFamily;
    private bool _Bold;
    private int _FontSize;
    private bool _Readonly;

    #region Designer properties

    /// <summary>
    /// The border style of the table cells.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderStyle_Category")]
    [DisplayName("Cell Border Style"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsBorderStyle CellBorderStyle {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._CellBorderStyle;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Enum values compare directly with !=, which avoids boxing. Other properties use
        // Object.Equals instead, with the same result for value types.
        if (value != this._CellBorderStyle) {
          this._CellBorderStyle = value;
          // The new style is stored before the change is reported, so handlers read the updated
          // value.
          base.NotifyChange("CellBorderStyle");
        }
      }
    }

    /// <summary>
    /// The border size of the table cells in pixels.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderSize_Category")]
    [DisplayName("Cell Border Size"), Bindable, Editable(EditableKind.Always), Saved]
    public int CellBorderSize {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._CellBorderSize;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Object.Equals boxes both ints and compares them by value. Repeating the current size
        // raises no change. Zero and negative sizes are stored as given.
        if (!Object.Equals(value, this._CellBorderSize)) {
          this._CellBorderSize = value;
          base.NotifyChange("CellBorderSize");
        }
      }
    }

    /// <summary>
    /// The border color of the cells.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_CellBorderColor_Category")]
    [DisplayName("Cell Border Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor CellBorderColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._CellBorderColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Equality comes from CjsColor's Equals. Two colours that compare equal count as no change
        // even if they were built differently.
        if (!Object.Equals(value, this._CellBorderColor)) {
          this._CellBorderColor = value;
          base.NotifyChange("CellBorderColor");
        }
      }
    }

    /// <summary>
    /// The font color of the table.
    /// 
    /// Use the <strong>Expression Editor</strong> to create such a color
    /// dynamically; for example, by using function "FormatColor".
    ///
    /// To get a transparent color to use as a parameter
    /// in an expression, use "colorTransparent" (in VBScript and C#)
    /// or get_colorTransparent (in JScript).
    ///
    /// To see a list of named colors, get the enumeration names
    /// for datatype CjsColor (in VBScript) or use typeof CjsColor.func_get_colorNames() (in C#).
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontColor_Category")]
    [DisplayName("Font Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor FontColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._FontColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The font colour has its own field here rather than coming from the font base class.
        // Changes are reported under "FontColor".
        if (!Object.Equals(value, this._FontColor)) {
          this._FontColor = value;
          base.NotifyChange("FontColor");
        }
      }
    }

    /// <summary>
    /// Header background color of the table.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderBackgroundColor_Category")]
    [DisplayName("Header Background Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor HeaderBackgroundColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._HeaderBackgroundColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The header colours are kept separate from the body colours. Changing one never touches
        // or reports the other.
        if (!Object.Equals(value, this._HeaderBackgroundColor)) {
          this._HeaderBackgroundColor = value;
          base.NotifyChange("HeaderBackgroundColor");
        }
      }
    }

    /// <summary>
    /// Header font color of the table.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_HeaderFontColor_Category")]
    [DisplayName("Header Font Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor HeaderFontColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._HeaderFontColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        if (!Object.Equals(value, this._HeaderFontColor)) {
          this._HeaderFontColor = value;
          base.NotifyChange("HeaderFontColor");
        }
      }
    }

    /// <summary>
    /// The background color of the table.
    ///
    /// Use the <strong>Expression Editor</strong> to create
    /// such a color dynamically; for example, by using function "FormatColor".
    ///
    /// To get a transparent background color to use as a parameter
    /// in an expression, use "colorTransparent" (in VBScript and C#)
    /// or get_colorTransparent (in JScript).
    ///
    /// To see a list of named colors, get the enumeration names
    /// for datatype CjsColor (in VBScript) or use typeof CjsColor.func_get_colorNames() (in C#).
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_BackgroundColor_Category")]
    [DisplayName("Background Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor BackgroundColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._BackgroundColor;
      }
      // This class keeps its own BackgroundColor field and change notification instead of
      // forwarding to the base property. Bindings on a table see changes under "BackgroundColor"
      // from this setter.
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The stored colour is replaced before NotifyChange runs, so listeners see the new colour.
        if (!Object.Equals(value, this._BackgroundColor)) {
          this._BackgroundColor = value;
          base.NotifyChange("BackgroundColor");
        }
      }
    }

    /// <summary>
    /// Font family to use for displaying all text on the table.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontFamily_Category")]
    [DisplayName("Font Family"), Bindable, Editable(EditableKind.Always), Saved,
    TypeEditor("webhmi_filteredcomboboxeditor",
     typeof(SafeFontsProvider))]
    public string FontFamily {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._FontFamily;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Object.Equals handles null on either side. Null to null is no change, while null to an
        // empty string counts as a change and is reported.
        if (!Object.Equals(value, this._FontFamily)) {
          this._FontFamily = value;
          base.NotifyChange("FontFamily");
        }
      }
    }

    /// <summary>
    /// Determines whether the font is displayed as bold
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Bold_Category")]
    [DisplayName("Bold"), Bindable, Editable(EditableKind.Always), Saved]
    public bool Bold {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._Bold;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Setting the same bool again is ignored, so bound toggles that re-send their state cause
        // no repeated notifications.
        if (!Object.Equals(value, this._Bold)) {
          this._Bold = value;
          base.NotifyChange("Bold");
        }
      }
    }

    /// <summary>
    /// Font size for displaying all text on the table.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_FontSize_Category")]
    [DisplayName("Font Size"), Bindable, Editable(EditableKind.Always), Saved]
    public int FontSize {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._FontSize;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // Any int is accepted, including zero or negative. The change is reported once the field
        // holds the new size.
        if (!Object.Equals(value, this._FontSize)) {
          this._FontSize = value;
          base.NotifyChange("FontSize");
        }
      }
    }

    /// <summary>
    /// Specifies whether the contents of this table element should 
    /// is modifiable by the end user in a browser at runtime.
    /// </summary>
    [Category(typeof(ControlResources), "CjsTableBaseProxy_Props_Readonly_Category")]
    [DisplayName("Read-only"), Bindable, Editable(EditableKind.Always), Saved]
    public bool Readonly {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._Readonly;
      }
      // Only the stored flag and its change notice are handled here. This setter does not lock any
      // cell contents itself.
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The flag is assigned before NotifyChange so that a handler reading Readonly gets the
        // updated state.
        if (!Object.Equals(value, this._Readonly)) {
          this._Readonly = value;
          base.NotifyChange("Readonly");
        }
      }
    }

    #endregion

    /// <summary>
    /// Construction of a new element.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]protected
    CjsTableBaseProxy() { }
  }
}
