using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
  /// <summary>
  /// Displays a two-dimensional trend curve.
  /// </summary>
  [TypeName("CjsTrendChart")]
  [DisplayName("Trend")]
  [Category("Charts")]
  [DefaultComponentName("Trend")]
  [Description(typeof(ControlResources), "CjsTrendChartProxy_Description")]
  public partial class CjsTrendChartProxy : CjsLinearBaseChartProxy {

    /// <summary>
    /// Gets or sets a value indicating whether lines are enabled on the chart.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Lines Enabled")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LinesEnabled_Category")]
    public bool LinesEnabled {
      get => _linesEnabledValue;
      set {
        // Equals boxes the bool and compares it by value, which gives the same result as the
        // operator, so setting the same value raises no change.
        if (!Equals(value, _linesEnabledValue)) {
          _linesEnabledValue = value;
          NotifyChange(nameof(LinesEnabled));
        }
      }
    }

    /// <summary>
    /// Gets or sets the caption to display on lines that divide the upper regions of the chart.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("High Region Divider Caption")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category")]
    public string HighRegionDeviderCaption {
      get => _highRegionDeviderCaption;
      set {
        // Equals treats two null captions as equal and compares strings by content, so clearing an
        // already empty caption raises no change.
        if (!Equals(value, _highRegionDeviderCaption)) {
          _highRegionDeviderCaption = value;
          NotifyChange(nameof(HighRegionDeviderCaption));
        }
      }
    }

    /// <summary>
    /// Gets or sets the caption to display on lines that divide the lower regions on the chart.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Low Region Divider Caption")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category")]
    public string LowRegionDeviderCaption {
      get => _lowRegionDeviderCaption;
      set {
        if (!Equals(value, _lowRegionDeviderCaption)) {
          _lowRegionDeviderCaption = value;
          NotifyChange(nameof(LowRegionDeviderCaption));
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the lower Y region is enabled on the chart.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Enable Lower Region")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category")]
    public bool IsLowerRegionEnabled {
      get => _isLowerRegionEnabledValue;
      set {
        // Turning the region on or off keeps both bounds as they are, so they come back when the
        // region is enabled again.
        if (!Equals(value, _isLowerRegionEnabledValue)) {
          _isLowerRegionEnabledValue = value;
          NotifyChange(nameof(IsLowerRegionEnabled));
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the upper Y region is enabled on the chart
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Enable Upper Region")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category")]
    public bool IsUpperRegionEnabled {
      get => _isUpperRegionEnabledValue;
      set {
        // Each region flag is independent; both regions can be on at the same time.
        if (!Equals(value, _isUpperRegionEnabledValue)) {
          _isUpperRegionEnabledValue = value;
          NotifyChange(nameof(IsUpperRegionEnabled));
        }
      }
    }

    /// <summary>
    /// Gets or sets the lower boundary of the lower regions on the chart, in units of the Y-axis.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Lower Bound")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionLowerBound_Category")]
    public double YRegionLowerBound {
      // Nothing checks this bound against YRegionUpperBound, so the lower bound can be set above
      // the upper one.
      get => _YRegionLowerBound;
      set {
        // Equals on doubles treats NaN as equal to NaN, so setting NaN twice notifies only once;
        // the != operator would notify every time.
        if (!Equals(value, _YRegionLowerBound)) {
          _YRegionLowerBound = value;
          NotifyChange(nameof(YRegionLowerBound));
        }
      }
    }

    /// <summary>
    /// Gets or sets the upper boundary of the upper regions on the chart, in units of the Y-axis.
    /// </summary>
    [Bindable]
    [Saved]
    [Editable]
    [DisplayName("Upper Bound")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionUpperBound_Category")]
    public double YRegionUpperBound {
      get => _YRegionUpperBound;
      set {
        // Equals is used for the same NaN reason as in the lower bound; no clamping against the
        // Y-axis range is done.
        if (!Equals(value, _YRegionUpperBound)) {
          _YRegionUpperBound = value;
          NotifyChange(nameof(YRegionUpperBound));
        }
      }
    }
  }
}
