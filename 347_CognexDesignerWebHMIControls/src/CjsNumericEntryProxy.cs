/*
 * Holds the design-time settings of a numeric entry control: its look (background, border, font
 * size, alignment) and its numeric behaviour (step, decimal count, limits and the current value).
 * Every property uses the same pattern. The setter compares the incoming value with its backing
 * field and returns early when they are equal; otherwise it stores the value and calls
 * NotifyChange with the property's own name. No setter reads or changes another property, so Min,
 * Max, Step, MaxDecimals and Value are stored exactly as given and can be set in any order.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.Core.Internal;
  using System;
  using System.Runtime.CompilerServices;
  using Cognex.Designer.WebHMI.Controls.DataProviders;

  /// <summary>
  /// Design-time representation of the <see cref="CjsNumericEntry"/> control.
  /// </summary>
  [TypeName("CjsNumericEntry")]
  [DisplayName("Numeric Entry")]
  [Category("User Inputs")]
  [DefaultComponentName("NumericEntry")]
  [Description(typeof(ControlResources), "CjsNumericEntryProxy_Description")]
  [AutoTagBindTarget("Numeric Entry", true, "Value", typeof(double), typeof(int))]
  public class CjsNumericEntryProxy : CjsControlWithFontProxy
  {
    private CjsColor backgroundColor;
    private CjsBorderStyle borderStyle;
    private int borderSize;
    private int fontSize;
    private CjsTextAlignment textAlignment;
    private double step;
    private int maxDecimals;
    private double min;
    private double max;
    /// <summary>
    /// Backs Value, the property named in the class's auto tag binding attribute, which lists
    /// double and int as its types.
    /// </summary>
    private double numericValue;

    /// <summary>
    /// Gets or sets the background color.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BackgroundColor_Category")]
    [DisplayName("Background Color")]
    public CjsColor BackgroundColor
    {
      get
      {
        return this.backgroundColor;
      }

      set
      {
        // object.Equals boxes both sides and compares them with the type's own Equals, so
        // assigning the colour already held raises no change notice.
        if (object.Equals(value, this.backgroundColor)) return;
        this.backgroundColor = value;
        NotifyChange("BackgroundColor");
      }
    }

    /// <summary>
    /// Gets or sets the border style.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderStyle_Category")]
    [DisplayName("Border Style")]
    public CjsBorderStyle BorderStyle
    {
      get
      {
        return this.borderStyle;
      }

      set
      {
        if (object.Equals(value, this.borderStyle)) return;
        this.borderStyle = value;
        NotifyChange("BorderStyle");
      }
    }

    /// <summary>
    /// Gets or sets the border size.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderSize_Category")]
    [DisplayName("Border Size")]
    public int BorderSize
    {
      get
      {
        return this.borderSize;
      }

      set
      {
        // For example, setting BorderSize from 2 to 2 returns here without a notice, while setting
        // it from 2 to 3 stores 3 and notifies "BorderSize".
        if (object.Equals(value, this.borderSize)) return;
        this.borderSize = value;
        NotifyChange("BorderSize");
      }
    }
    /// <summary>
    /// Gets or sets the font size.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_FontSize_Category")]
    [DisplayName("Font Size")]
    public int FontSize
    {
      get
      {
        return this.fontSize;
      }
      set
      {
        if (object.Equals(value, this.fontSize)) return;
        this.fontSize = value;
        NotifyChange("FontSize");
      }
    }

    /// <summary>
    /// Gets or sets the text alignment.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_TextAlignment_Category")]
    [DisplayName("Text Alignment")]
    public CjsTextAlignment TextAlignment
    {
      get
      {
        return this.textAlignment;
      }

      set
      {
        if (object.Equals(value, this.textAlignment)) return;
        this.textAlignment = value;
        NotifyChange("TextAlignment");
      }
    }

    /// <summary>
    /// Gets or sets the step.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Step_Category")]
    [DisplayName("Step")]
    public double Step
    {
      get
      {
        return this.step;
      }

      set
      {
        // Double equality here is exact, so 0.1 and 0.1000001 count as different and notify.
        // Because Double.Equals treats NaN as equal to NaN, assigning NaN twice notifies only the
        // first time.
        if (object.Equals(value, this.step)) return;
        this.step = value;
        NotifyChange("Step");
      }
    }

    /// <summary>
    /// Gets or sets the maximum number of decimals to show when the value is displayed within the control.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_MaxDecimals_Category")]
    [DisplayName("Max Decimals")]
    public int MaxDecimals
    {
      get
      {
        return this.maxDecimals;
      }

      set
      {
        if (object.Equals(value, this.maxDecimals)) return;
        // No range check is applied, so a negative count is stored as it is.
        this.maxDecimals = value;
        NotifyChange("MaxDecimals");
      }
    }

    /// <summary>
    /// Gets or sets the minimum value.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Min_Category")]
    [DisplayName("Min")]
    public double Min
    {
      get
      {
        return this.min;
      }
      set
      {
        if (object.Equals(value, this.min)) return;
        // Min is stored independently of Max and Value, so a Min above Max or above the current
        // Value is accepted and leaves the other two unchanged.
        this.min = value;
        NotifyChange("Min");
      }
    }

    /// <summary>
    /// Gets or sets the maximum value.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Max_Category")]
    [DisplayName("Max")]
    public double Max
    {
      get
      {
        return this.max;
      }
      set
      {
        if (object.Equals(value, this.max)) return;
        this.max = value;
        NotifyChange("Max");
      }
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    [Editable(0)]
    [Published]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Value_Category")]
    [DisplayName("Value")]
    public double Value
    {
      get
      {
        return this.numericValue;
      }
      set
      {
        // Value is the only property in this class marked Published as well as Saved and Bindable.
        // Its guard is the same exact-equality test as the other double properties.
        if (object.Equals(value, this.numericValue)) return;
        this.numericValue = value;
        // The literal must match the property name, so renaming the property means updating this
        // string too.
        NotifyChange("Value");
      }
    }
  }
}
