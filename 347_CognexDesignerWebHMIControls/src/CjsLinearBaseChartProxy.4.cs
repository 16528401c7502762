/*
 * Provides the axis settings shared by line-style charts: the column that feeds the x axis,
 * optional y range limits, and axis labels with visibility flags. The class is abstract with a
 * protected constructor, so only derived chart proxies are created. Every property follows one
 * pattern: a private field, a getter that returns it, and a setter that returns on an equal value
 * and otherwise stores it and calls NotifyChange with the property name. Until assigned, the
 * strings are null, the flags false and the limits 0.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
namespace Cognex.Designer.WebHMI.Controls;
[TypeName("CjsLinearBaseChart")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Description))]
public abstract class CjsLinearBaseChartProxy : CjsChartProxy
{
    [AccessedThroughProperty("XAxis")]
    string _XAxis;
    [AccessedThroughProperty("YRangeMaxEnabled")]
    bool _YRangeMaxEnabled;
    [AccessedThroughProperty("YRangeMinEnabled")]
    bool _YRangeMinEnabled;
    [AccessedThroughProperty("YRangeMin")]
    int _YRangeMin;
    [AccessedThroughProperty("YRangeMax")]
    int _YRangeMax;
    [AccessedThroughProperty("XLabel")]
    string _XLabel;
    [AccessedThroughProperty("YLabel")]
    string _YLabel;
    [AccessedThroughProperty("YLabelVisible")]
    bool _YLabelVisible;
    [AccessedThroughProperty("XLabelVisible")]
    bool _XLabelVisible;
    /// <summary>
    /// XAxis holds a column name as a plain string, and this setter does not check it against the
    /// chart's data.
    /// </summary>
    [Saved]
    [Bindable]
    [DisplayName("X Axis Column")]
    [Editable(EditableType.Yes)]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_XAxis_Category))]
    public string XAxis
    {
        get { return _XAxis; }
        set
        {
            if (object.Equals(value, _XAxis))
                return;
            _XAxis = value;
            NotifyChange(nameof(XAxis));
        }
    }
    /// <summary>
    /// Each enable flag is stored separately from its limit, so a limit keeps its value when its
    /// flag is turned off.
    /// </summary>
    [Editable(EditableType.Yes)]
    [Saved]
    [Bindable]
    [DisplayName("Y Range Max Enabled")]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category))]
    public bool YRangeMaxEnabled
    {
        get { return _YRangeMaxEnabled; }
        set
        {
            if (object.Equals(value, _YRangeMaxEnabled))
                return;
            _YRangeMaxEnabled = value;
            NotifyChange(nameof(YRangeMaxEnabled));
        }
    }
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category))]
    [Editable(EditableType.Yes)]
    [Bindable]
    [DisplayName("Y Range Min Enabled")]
    public bool YRangeMinEnabled
    {
        get { return _YRangeMinEnabled; }
        set
        {
            if (object.Equals(value, _YRangeMinEnabled))
                return;
            _YRangeMinEnabled = value;
            NotifyChange(nameof(YRangeMinEnabled));
        }
    }
    /// <summary>
    /// The min and max setters act independently. Assigning YRangeMin 50 while YRangeMax is 10
    /// stores 50 and notifies only "YRangeMin".
    /// </summary>
    [Editable(EditableType.Yes)]
    [Saved]
    [Bindable]
    [DisplayName("Y Range Min")]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YRangeMin_Category))]
    public int YRangeMin
    {
        get { return _YRangeMin; }
        set
        {
            if (object.Equals(value, _YRangeMin))
                return;
            _YRangeMin = value;
            NotifyChange(nameof(YRangeMin));
        }
    }
    [Editable(EditableType.Yes)]
    [Bindable]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YRangeMax_Category))]
    [Saved]
    [DisplayName("Y Range Max")]
    public int YRangeMax
    {
        get { return _YRangeMax; }
        set
        {
            // For example, with YRangeMax at 100, assigning 100 returns at once, while 120 stores
            // the value and raises a single change for "YRangeMax".
            if (object.Equals(value, _YRangeMax))
                return;
            _YRangeMax = value;
            NotifyChange(nameof(YRangeMax));
        }
    }
    /// <summary>
    /// Label text and its visibility flag are separate properties, so hiding a label leaves
    /// XLabel's text in place.
    /// </summary>
    [Saved]
    [Bindable]
    [DisplayName("X Axis Label")]
    [Editable(EditableType.Yes)]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_XLabel_Category))]
    public string XLabel
    {
        get { return _XLabel; }
        set
        {
            if (object.Equals(value, _XLabel))
                return;
            _XLabel = value;
            NotifyChange(nameof(XLabel));
        }
    }
    [DisplayName("Y Axis Label")]
    [Saved]
    [Editable(EditableType.Yes)]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YLabel_Category))]
    [Bindable]
    public string YLabel
    {
        get { return _YLabel; }
        set
        {
            if (object.Equals(value, _YLabel))
                return;
            _YLabel = value;
            NotifyChange(nameof(YLabel));
        }
    }
    /// <summary>
    /// Boolean flags compare by value after boxing, so reassigning the current state produces no
    /// notification.
    /// </summary>
    [DisplayName("Y Axis Label Visible")]
    [Saved]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_YLabelVisible_Category))]
    [Editable(EditableType.Yes)]
    [Bindable]
    public bool YLabelVisible
    {
        get { return _YLabelVisible; }
        set
        {
            if (object.Equals(value, _YLabelVisible))
                return;
            _YLabelVisible = value;
            NotifyChange(nameof(YLabelVisible));
        }
    }
    [Saved]
    [DisplayName("X Axis Label Visible")]
    [Bindable]
    [Category(typeof(ControlResources), nameof(ControlResources.CjsLinearBaseChartProxy_Props_XLabelVisible_Category))]
    [Editable(EditableType.Yes)]
    public bool XLabelVisible
    {
        get { return _XLabelVisible; }
        set
        {
            if (object.Equals(value, _XLabelVisible))
                return;
            _XLabelVisible = value;
            NotifyChange(nameof(XLabelVisible));
        }
    }
    /// <summary>
    /// This constructor is protected and empty. Derived chart proxies call it implicitly, and all
    /// fields start at their type defaults.
    /// </summary>
    protected CjsLinearBaseChartProxy()
    {
    }
}
