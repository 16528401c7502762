using System;
using System.Composition;
using Cognex.Designer.Core;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls {
/// <summary>
/// Draws a rectangle. Use the properties to specify the fill and line color of the rectangle.
///
/// You can also specify the size and location of the rectangle. The width and height of a rectangle are specified as a fraction of the enclosing control, with "0" indicating 0% and "1" indicating 100%.
/// </summary>
[TypeName("CjsSVGRectangle"), Category("Graphics"), DefaultComponentName("Rectangle")]
[DisplayName("Rectangle"), Description(typeof(ControlResources), "CjsSVGRectangleProxy_Description")]
public class CjsSVGRectangleProxy : CjsControlBaseProxy {

    /// <summary>
    /// Backing fields for the three properties this class stores itself. The other designer
    /// properties below keep their values in the base class.
    /// </summary>
    private CjsColor _FillColor;
    private int _LineWidth;
    private CjsColor _LineColor;

    #region Designer properties

    /// <summary>
    /// The fill color of the rectangle.
    /// 
    /// Use the <strong>Expression Editor</strong> to create such a color
    /// dynamically; for example, by using function "FormatColor".
    /// </summary>
    [Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_FillColor_Category")]
    [DisplayName("Fill Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor FillColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._FillColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The field is written before NotifyChange so any listener that reads FillColor back sees
        // the new colour. Object.Equals defers to CjsColor's own Equals, so an equal colour raises
        // no change.
        if (!Object.Equals(value, this._FillColor)) {
          this._FillColor = value;
          base.NotifyChange("FillColor");
        }
      }
    }

    /// <summary>
    /// The line width (thickness) of the rectangle, in pixels.
    ///
    /// The line width is either "0" or any positive number. With a setting of "0", the shape outline is drawn so that it lies precisely within the coordinates used to draw the shape.
    /// </summary>
    [Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineWidth_Category")]
    [DisplayName("Line Width"), Bindable, Editable(EditableKind.Always), Saved]
    public int LineWidth {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._LineWidth;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // The value is not range-checked, so a negative width is stored and reported like any
        // other. Setting the current width again raises no change.
        if (!Object.Equals(value, this._LineWidth)) {
          // The width is stored before NotifyChange so listeners read the updated value.
          this._LineWidth = value;
          base.NotifyChange("LineWidth");
        }
      }
    }

    /// <summary>
    /// The line color of the rectangle.
    ///
    /// Use the <strong>Expression Editor</strong> to create such a color
    /// dynamically; for example, by using function "FormatColor".
    /// </summary>
    [Category(typeof(ControlResources), "CjsSVGRectangleProxy_Props_LineColor_Category")]
    [DisplayName("Line Color"), Bindable, Editable(EditableKind.Always), Saved]
    public CjsColor LineColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return this._LineColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // A colour equal to the current one is ignored. Otherwise the field is updated first, then
        // the change is reported under the exact property name.
        if (!Object.Equals(value, this._LineColor)) {
          this._LineColor = value;
          base.NotifyChange("LineColor");
        }
      }
    }

    /// <summary>
    /// Specifies the background color of the rectangle.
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
    [Saved]
    public CjsColor BackgroundColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.BackgroundColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        // This class adds no equality check or NotifyChange call. Whatever the base setter does on
        // a change is all that happens.
        base.BackgroundColor = value;
      }
    }

    /// <summary>
    /// Specifies the size of the border around the perimeter of the
    /// rectangle, in pixels. Specify a positive value.
    ///
    /// The border has no effect if the border style is "borderStyleNone".
    /// </summary>
    [Saved]
    public int BorderSize {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.BorderSize;
      }
      // Writes go straight through to the base storage. Reading through either declaration gives
      // the same value.
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.BorderSize = value;
      }
    }

    /// <summary>
    /// Specifies the color of the border around the perimeter of the
    /// rectangle.
    ///
    /// To create a custom color, use the Expression Editor and
    /// specify some expression that converts RGB values (integers) to
    /// a color; for example, "FormatColor".
    ///
    /// The border has no effect if the border style is "borderStyleNone".
    /// </summary>
    [Saved]
    public CjsColor BorderColor {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.BorderColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.BorderColor = value;
      }
    }

    /// <summary>
    /// Specifies the style of the border around the perimeter of the
    /// rectangle.
    /// </summary>
    [Saved]
    public CjsBorderStyle BorderStyle {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.BorderStyle;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.BorderStyle = value;
      }
    }

    /// <summary>
    /// Specifies whether to use drop shadow on the control.
    /// </summary>
    [Saved]
    public bool DropShadow {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.DropShadow;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.DropShadow = value;
      }
    }

    /// <summary>
    /// Specifies the order of focus for the control when a user
    /// traverses controls by pressing the Tab key.
    ///
    /// This setting is relative in that no tab order is an absolute
    /// value.
    /// </summary>
    [Saved]
    public int TabIndex {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.TabIndex;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.TabIndex = value;
      }
    }

    /// <summary>
    /// Specifies the radius of rectangle corners as a percentage of the border size.
    /// Specify a value between 0 and 100.
    /// </summary>
    [Saved]
    public int CornerRadius {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.CornerRadius;
      }
      // This is read together with CornerRadiusUnit. Saving one without the other would change how
      // the stored number is meant.
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.CornerRadius = value;
      }
    }

    /// <summary>
    /// This setting determines whether the corner radius is specified
    /// in pixels or as a percentage of the border size.
    /// </summary>
    [Saved]
    public CjsCornerRadiusUnit CornerRadiusUnit {
      [MethodImpl(MethodImplOptions.NoInlining)]get {
        return base.CornerRadiusUnit;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]set {
        base.CornerRadiusUnit = value;
      }
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Construction of a new element.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]public
    CjsSVGRectangleProxy() { }
    #endregion
  }
}
