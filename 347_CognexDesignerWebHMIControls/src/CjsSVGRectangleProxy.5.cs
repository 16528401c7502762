/*
 * Describes an SVG rectangle control for the designer. It has three rectangle-specific settings,
 * fill color, line width and line color, each kept in a private field. It also re-declares a group
 * of inherited appearance properties so that they carry the [Saved] attribute. The three own
 * properties call NotifyChange with their property name only when the new value differs from the
 * stored one, so assigning the same value again does nothing. The re-declared properties store
 * nothing themselves and read and write straight through to the base class.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using System;

  using Cognex.Designer.Core;

  using Microsoft.CSharp.RuntimeBinder;

  [TypeName(@"CjsSVGRectangle")]
  [Description(typeof(ControlResources), @"CjsSVGRectangleProxy_Description")]
  [DisplayName(@"Rectangle")]
  [DefaultComponentName("Rectangle")]
  [CategoryAttribute(@"Graphics")]
  public class CjsSVGRectangleProxy : CjsControlBaseProxy
  {
    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Fill Color")]
    [Saved]
    public CjsColor FillColor
    {
      get
      {
        return this.fillColor;
      }

      set
      {
        // Object.Equals boxes both values and compares them; an equal value leaves the field
        // untouched and raises no notification.
        if (!Object.Equals(value, this.fillColor))
        {
          this.fillColor = value;
          this.NotifyChange(@"FillColor");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Line Width")]
    [Saved]
    public int LineWidth
    {
      get
      {
        return this.lineWidth;
      }

      set
      {
        // For example, setting 2 while lineWidth is already 2 returns at once; setting 3 stores it
        // and notifies "LineWidth".
        if (!Object.Equals(value, this.lineWidth))
        {
          this.lineWidth = value;
          this.NotifyChange(@"LineWidth");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Line Color")]
    [Saved]
    public CjsColor LineColor
    {
      get
      {
        return this.lineColor;
      }

      set
      {
        if (!Object.Equals(value, this.lineColor))
        {
          this.lineColor = value;
          this.NotifyChange(@"LineColor");
        }
      }
    }

    /// <summary>
    /// This hides the base property rather than overriding it, and the value lives in the base
    /// class. Code that holds a CjsControlBaseProxy reference reaches the base member directly and
    /// skips this declaration and its attribute.
    /// </summary>
    [Saved]
    public new CjsColor BackgroundColor
    {
      get
      {
        return base.BackgroundColor;
      }

      set
      {
        base.BackgroundColor = value;
      }
    }

    [Saved]
    public new int BorderSize
    {
      get
      {
        return base.BorderSize;
      }

      set
      {
        base.BorderSize = value;
      }
    }

    [Saved]
    public new CjsColor BorderColor
    {
      get
      {
        return base.BorderColor;
      }

      set
      {
        base.BorderColor = value;
      }
    }

    [Saved]
    public new CjsBorderStyle BorderStyle
    {
      get
      {
        return base.BorderStyle;
      }

      set
      {
        base.BorderStyle = value;
      }
    }

    [Saved]
    public new bool DropShadow
    {
      get
      {
        return base.DropShadow;
      }

      set
      {
        base.DropShadow = value;
      }
    }

    [Saved]
    public new int TabIndex
    {
      get
      {
        return base.TabIndex;
      }

      set
      {
        base.TabIndex = value;
      }
    }

    [Saved]
    public new int CornerRadius
    {
      get
      {
        return base.CornerRadius;
      }

      set
      {
        base.CornerRadius = value;
      }
    }

    [Saved]
    public new CjsCornerRadiusUnit CornerRadiusUnit
    {
      get
      {
        return base.CornerRadiusUnit;
      }

      set
      {
        base.CornerRadiusUnit = value;
      }
    }

    //--- Constructor ---

    public CjsSVGRectangleProxy()
    {
    }

    //--- Fields ---

    private CjsColor fillColor;

    /// <summary>
    /// Starts at 0 until a value is assigned.
    /// </summary>
    private int lineWidth;

    private CjsColor lineColor;
  }
}
