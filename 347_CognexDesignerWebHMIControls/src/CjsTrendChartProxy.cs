/*
 * Holds the designer-side settings of a trend chart, adding these to the linear-chart base: a
 * lines toggle, switches for the upper and lower regions, two Y bounds, and captions for the high
 * and low region dividers. Each setting is a backing field behind a property marked Saved,
 * Bindable and always editable. Every setter follows one pattern: compare with object.Equals,
 * store the value, then pass the property's own name to the inherited NotifyChange, or do nothing
 * when the value is unchanged. The properties never read one another, so they can be assigned in
 * any order.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls;

/// <summary>
/// These attributes give the designer a default component name, a display name and a category, and
/// look up a localized description in ControlResources. TypeName maps the class to the name
/// CjsTrendChart.
/// </summary>
[DefaultComponentName("Trend")]
[TypeName("CjsTrendChart")]
[Description(typeof(ControlResources), "CjsTrendChartProxy_Description")]
[DisplayName("Trend")]
[Category("Charts")]
public class CjsTrendChartProxy : CjsLinearBaseChartProxy
{
    /// <summary>
    /// Starts as false and, within this class, is written only through LinesEnabled, so no change
    /// goes unnotified.
    /// </summary>
    private bool linesEnabled;

    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LinesEnabled_Category")]
    [DisplayName("Lines Enabled")]
    [Editable(EditMode.Always)]
    [Bindable]
    [Saved]
    public bool LinesEnabled
    {
        get
        {
            return linesEnabled;
        }
        set
        {
            // object.Equals boxes both bools and compares them by value, so assigning the current
            // value raises no notification.
            if (!object.Equals(value, linesEnabled))
            {
                linesEnabled = value;
                NotifyChange("LinesEnabled");
            }
        }
    }

    private string highRegionDeviderCaption;

    [DisplayName("High Region Divider Caption")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_HighRegionDeviderCaption_Category")]
    [Editable(EditMode.Always)]
    [Bindable]
    [Saved]
    public string HighRegionDeviderCaption
    {
        get
        {
            return highRegionDeviderCaption;
        }
        set
        {
            // For strings this comparison is by value: null to null counts as unchanged, but null
            // to an empty string counts as a change and notifies.
            if (!object.Equals(value, highRegionDeviderCaption))
            {
                highRegionDeviderCaption = value;
                NotifyChange("HighRegionDeviderCaption");
            }
        }
    }

    private string lowRegionDeviderCaption;

    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_LowRegionDeviderCaption_Category")]
    [DisplayName("Low Region Divider Caption")]
    [Editable(EditMode.Always)]
    [Bindable]
    [Saved]
    public string LowRegionDeviderCaption
    {
        get
        {
            return lowRegionDeviderCaption;
        }
        set
        {
            if (!object.Equals(value, lowRegionDeviderCaption))
            {
                lowRegionDeviderCaption = value;
                NotifyChange("LowRegionDeviderCaption");
            }
        }
    }

    private bool isLowerRegionEnabled;

    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsLowerRegionEnabled_Category")]
    [DisplayName("Enable Lower Region")]
    [Editable(EditMode.Always)]
    [Bindable]
    [Saved]
    public bool IsLowerRegionEnabled
    {
        get
        {
            return isLowerRegionEnabled;
        }
        set
        {
            if (!object.Equals(value, isLowerRegionEnabled))
            {
                isLowerRegionEnabled = value;
                NotifyChange("IsLowerRegionEnabled");
            }
        }
    }

    private bool isUpperRegionEnabled;

    [DisplayName("Enable Upper Region")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_IsUpperRegionEnabled_Category")]
    [Editable(EditMode.Always)]
    [Bindable]
    [Saved]
    public bool IsUpperRegionEnabled
    {
        get
        {
            return isUpperRegionEnabled;
        }
        set
        {
            if (!object.Equals(value, isUpperRegionEnabled))
            {
                isUpperRegionEnabled = value;
                NotifyChange("IsUpperRegionEnabled");
            }
        }
    }

    /// <summary>
    /// Both bounds start at 0.0 until a saved or bound value is assigned.
    /// </summary>
    private double yRegionLowerBound;

    [Editable(EditMode.Always)]
    [DisplayName("Lower Bound")]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionLowerBound_Category")]
    [Saved]
    [Bindable]
    public double YRegionLowerBound
    {
        get
        {
            return yRegionLowerBound;
        }
        set
        {
            // Boxed doubles compare through Double.Equals, which treats NaN as equal to NaN and
            // 0.0 as equal to -0.0. Setting NaN twice, or -0.0 over 0.0, therefore stores nothing
            // and sends no notification.
            if (!object.Equals(value, yRegionLowerBound))
            {
                yRegionLowerBound = value;
                NotifyChange("YRegionLowerBound");
            }
        }
    }

    private double yRegionUpperBound;

    [Editable(EditMode.Always)]
    [Category(typeof(ControlResources), "CjsTrendChartProxy_Props_YRegionUpperBound_Category")]
    [Saved]
    [Bindable]
    [DisplayName("Upper Bound")]
    public double YRegionUpperBound
    {
        get
        {
            return yRegionUpperBound;
        }
        set
        {
            if (!object.Equals(value, yRegionUpperBound))
            {
                yRegionUpperBound = value;
                NotifyChange("YRegionUpperBound");
            }
        }
    }
}
