/*
 * Holds the design-time settings of a trend chart: whether lines are drawn, and optional lower and
 * upper Y regions with their bounds and divider captions. Each property keeps its value in a
 * private field. When the value really changes, the setter calls NotifyChange with the property's
 * own name, so bound or saved state can follow the edit. The attributes mark every property as
 * saved, bindable and editable at beginner level.
 */
using Cognex.Designer.Core;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
  [TypeName("CjsTrendChart")]
  [DefaultComponentName("Trend")]
  [Description(typeof (ControlResources), "CjsTrendChartProxy_Description")]
  [DisplayName("Trend")]
  [Category("Charts")]
  public class CjsTrendChartProxy : CjsLinearBaseChartProxy
  {
    /// <summary>
    /// The attribute names the property that wraps this field, which keeps the field and its public
    /// property paired by name.
    /// </summary>
    [AccessedThroughProperty("LinesEnabled")]
    private bool _linesEnabled;
    [AccessedThroughProperty("HighRegionDeviderCaption")]
    private string _highRegionDeviderCaption;
    [AccessedThroughProperty("LowRegionDeviderCaption")]
    private string _lowRegionDeviderCaption;
    [AccessedThroughProperty("IsLowerRegionEnabled")]
    private bool _isLowerRegionEnabled;
    [AccessedThroughProperty("IsUpperRegionEnabled")]
    private bool _isUpperRegionEnabled;
    [AccessedThroughProperty("YRegionLowerBound")]
    private double _yRegionLowerBound;
    [AccessedThroughProperty("YRegionUpperBound")]
    private double _yRegionUpperBound;

    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_LinesEnabled_Category", null)]
    [DisplayName("Lines Enabled")]
    [Bindable]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    public bool LinesEnabled
    {
      get
      {
        return this._linesEnabled;
      }
      set
      {
        // The comparison goes through object.Equals on boxed values, so setting the current value
        // again returns before any notification is sent.
        if (object.Equals((object) value, (object) this._linesEnabled))
          return;
        this._linesEnabled = value;
        // The field is assigned before NotifyChange runs, so anything reacting to the notice reads
        // the new value.
        this.NotifyChange("LinesEnabled");
      }
    }

    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category", null)]
    [DisplayName("High Region Divider Caption")]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    [Bindable]
    public string HighRegionDeviderCaption
    {
      get
      {
        return this._highRegionDeviderCaption;
      }
      set
      {
        // Strings compare by content, and null equals null, so assigning an equal caption or a
        // second null raises no notification.
        if (object.Equals((object) value, (object) this._highRegionDeviderCaption))
          return;
        this._highRegionDeviderCaption = value;
        this.NotifyChange("HighRegionDeviderCaption");
      }
    }

    [DisplayName("Low Region Divider Caption")]
    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category", null)]
    [Bindable]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    public string LowRegionDeviderCaption
    {
      get
      {
        return this._lowRegionDeviderCaption;
      }
      set
      {
        if (object.Equals((object) value, (object) this._lowRegionDeviderCaption))
          return;
        this._lowRegionDeviderCaption = value;
        this.NotifyChange("LowRegionDeviderCaption");
      }
    }

    [DisplayName("Enable Lower Region")]
    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category", null)]
    [Bindable]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    public bool IsLowerRegionEnabled
    {
      get
      {
        return this._isLowerRegionEnabled;
      }
      set
      {
        // A region flag only notifies on a real false/true flip; assigning true to a flag that is
        // already true does nothing.
        if (object.Equals((object) value, (object) this._isLowerRegionEnabled))
          return;
        this._isLowerRegionEnabled = value;
        this.NotifyChange("IsLowerRegionEnabled");
      }
    }

    [DisplayName("Enable Upper Region")]
    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category", null)]
    [Bindable]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    public bool IsUpperRegionEnabled
    {
      get
      {
        return this._isUpperRegionEnabled;
      }
      set
      {
        if (object.Equals((object) value, (object) this._isUpperRegionEnabled))
          return;
        this._isUpperRegionEnabled = value;
        this.NotifyChange("IsUpperRegionEnabled");
      }
    }

    [DisplayName("Lower Bound")]
    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_YRegionLowerBound_Category", null)]
    [Bindable]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    public double YRegionLowerBound
    {
      get
      {
        return this._yRegionLowerBound;
      }
      set
      {
        // Boxed double equality treats NaN as equal to NaN and 0.0 as equal to -0.0. For example,
        // setting NaN when the bound is already NaN sends no notification, and neither does
        // replacing 0.0 with -0.0, which leaves the stored sign unchanged.
        if (object.Equals((object) value, (object) this._yRegionLowerBound))
          return;
        this._yRegionLowerBound = value;
        this.NotifyChange("YRegionLowerBound");
      }
    }

    [Category(typeof (ControlResources), "CjsTrendChartProxy_Props_YRegionUpperBound_Category", null)]
    [DisplayName("Upper Bound")]
    [Editable(ExpertLevel.Beginner)]
    [Saved]
    [Bindable]
    public double YRegionUpperBound
    {
      get
      {
        return this._yRegionUpperBound;
      }
      set
      {
        if (object.Equals((object) value, (object) this._yRegionUpperBound))
          return;
        this._yRegionUpperBound = value;
        // The property name passed here must match the property exactly, because listeners can
        // only tell which value changed by this string.
        this.NotifyChange("YRegionUpperBound");
      }
    }

    /// <summary>
    /// The constructor sets nothing, so a new chart starts with lines and both regions off, both
    /// captions null and both bounds at 0.0.
    /// </summary>
    public CjsTrendChartProxy()
    {
    }
  }
}
