/*
 * Holds the axis and Y-range settings for linear chart proxies, with each setting a property over
 * its own private field. Every setter compares the new value with the stored one. Only when they
 * differ does it store the value and call NotifyChange with the property's name, so assigning the
 * same value again raises nothing. The class is abstract and adds only these properties. No setter
 * reads or changes another property, so the enable flags and range limits can be set in any order.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Media.Animation;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.WebHMI.Controls
{  
  [TypeName("CjsLinearBaseChart")]
  [CategoryAttribute("parse_error")]
  [DisplayName("parse_error")]
  [DescriptionAttribute(typeof(ControlResources), "CjsLinearBaseChartProxy_Description")]
  public abstract class CjsLinearBaseChartProxy : CjsChartProxy
  {
    /// <summary>
    /// The backing fields start at the C# defaults (null strings, false flags, zero limits) because
    /// none is given an initial value here.
    /// </summary>
    private string _xaxis;
    private bool _yRangeMaxEnabled;
    private bool _yRangeMinEnabled;
    private int _yRangeMin;
    private int _yRangeMax;
    private string _xlabel;
    private string _ylabel;
    private bool _xlabelVisible;
    private bool _ylabelVisible;

    #region member
    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Range Max Enabled")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMaxEnabled_Category")]
    public bool YRangeMaxEnabled
    {
      get
      {
        return _yRangeMaxEnabled;
      }
      set
      {
        // An early return keeps redundant assignments quiet: setting true when the flag is already
        // true skips NotifyChange.
        if (_yRangeMaxEnabled.Equals(value))
        {
          return;
        }

        _yRangeMaxEnabled = value;

        NotifyChange("YRangeMaxEnabled");
      }
    }


    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Range Min Enabled")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMinEnabled_Category")]
    public bool YRangeMinEnabled
    {
      get
      {
        return _yRangeMinEnabled;
      }
      set
      {
        if (_yRangeMinEnabled.Equals(value))
        {
          return;
        }

        // Only the flag changes here; YRangeMin keeps its stored value whether this flag is on or
        // off.
        _yRangeMinEnabled = value;
        NotifyChange("YRangeMinEnabled");
      }
    }
    
    #endregion
    #region properties
    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Range Min")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMin_Category")]
    public int YRangeMin
    {
      get
      {
        return _yRangeMin;
      }
      
      set
      {
        // Object.Equals boxes both ints and compares them by value, so setting 10 over a stored 10
        // does nothing. The value is not checked against YRangeMax, so a minimum above the maximum
        // is stored as given.
        if (!Object.Equals(value, _yRangeMin))
        {
          _yRangeMin = value;
          NotifyChange("YRangeMin");
        }
      }
    }

    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Range Max")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YRangeMax_Category")]
    public int YRangeMax
    {
      get
      {
        return _yRangeMax;
      }
      set
      {
        if (!Object.Equals(value, _yRangeMax))
        {
          _yRangeMax = value;
          NotifyChange("YRangeMax");
        }
      }
    }

    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("X Axis Label")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabel_Category")]
    public string XLabel
    {
      get
      {
        return _xlabel;
      }
      set
      {
        // For strings, Object.Equals compares text ordinally and case-sensitively and treats two
        // nulls as equal. Changing null to an empty string, or "Time" to "time", counts as a
        // change and notifies.
        if (!Object.Equals(value, _xlabel))
        {
          _xlabel = value;
          NotifyChange("XLabel");
        }
      }
    }

    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Axis Label")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabel_Category")]
    public string YLabel
    {
      get
      {
        return _ylabel;
      }
      set
      {
        if (!Object.Equals(value, _ylabel))
        {
          _ylabel = value;
          NotifyChange("YLabel");
        }
      }
    }

    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("X Axis Label Visible")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XLabelVisible_Category")]
    public bool XLabelVisible
    {
      get
      {
        return _xlabelVisible;
      }
      set
      {
        // Visibility is stored apart from the label text, so hiding the label leaves XLabel
        // unchanged.
        if (!Object.Equals(value, _xlabelVisible))
        {
          _xlabelVisible = value;
          NotifyChange("XLabelVisible");
        }
      }
    }

    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("Y Axis Label Visible")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_YLabelVisible_Category")]
    public bool YLabelVisible
    {
      get
      {
        return _ylabelVisible;
      }
      set
      {
        if (!Object.Equals(value, _ylabelVisible))
        {
          _ylabelVisible = value;
          NotifyChange("YLabelVisible");
        }
      }
    }


    [Bindable]
    [Saved]
    [Editable(true)]
    [DisplayName("X Axis Column")]
    [Category(typeof(ControlResources), "CjsLinearBaseChartProxy_Props_XAxis_Category")]
    public string XAxis
    {
      get
      {
        return _xaxis;
      }
      set
      {
        // The column name is stored exactly as given and is not checked against any data here.
        if (!Object.Equals(value, _xaxis))
        {
          _xaxis = value;
          NotifyChange("XAxis");
        }
      }
    }
    #endregion
  }

}
