using Cognex.Designer.Core;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// This class defines a SLider control in the designer environment.
  /// </summary>
  [TypeName( "CjsSlider" )]
  [Category( "User Inputs" )]
  [DisplayName( "Slider" )]
  [Description( typeof( ControlResources ), "CjsSliderProxy_Description" )]
  [DefaultComponentName( "Slider" )]
  public class CjsSliderProxy : CjsControlBaseProxy
  {
    /// <summary>
    /// The defaults named in the property docs are assigned in the constructor; the corner radius
    /// unit keeps the enum's zero value.
    /// </summary>
    private CjsColor _thumbColor;
    private int _thumbSize;
    private string _thumbCornerRadius;
    private CjsCornerRadiusUnit _thumbCornerRadiusUnit;
    private int _step;
    private int _min;
    private int _max;
    private int _value;

    /// <summary>
    /// Gets or sets the thumb color attribute.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Appearance</category>
    /// <defaultValue>White</defaultValue>
    [Editable]
    [Bindable]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_ThumbColor_Category" )]
    [DisplayName( "Thumb Color" )]
    [Saved]
    public CjsColor ThumbColor
    {
      get
      {
        return _thumbColor;
      }
      set
      {
        // object.Equals boxes both value-type operands, which still gives the same result as a
        // direct comparison.
        if (!object.Equals( value, _thumbColor ))
        {
          _thumbColor = value;
          NotifyChange( ("ThumbColor") );
        }
      }
    }

    /// <summary>
    /// Gets or sets the size of the slider thumb.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Appearance</category>
    /// <defaultValue>15</defaultValue>
    [Editable]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_ThumbSize_Category" )]
    [DisplayName( "Thumb Size" )]
    [Bindable]
    [Saved]
    public int ThumbSize
    {
      get
      {
        return _thumbSize;
      }
      set
      {
        // ThumbSize accepts zero and negative numbers without checking.
        if (!object.Equals( value, _thumbSize ))
        {
          _thumbSize = value;
          NotifyChange( "ThumbSize" );
        }
      }
    }

    /// <summary>
    /// Gets or sets the thumb corner radius attribute.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Appearance</category>
    /// <defaultValue>1</defaultValue>
    [Editable]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_ThumbCornerRadius_Category" )]
    [DisplayName( "Thumb Corner Radius" )]
    [Saved]
    [Bindable]
    public string ThumbCornerRadius
    {
      get
      {
        return _thumbCornerRadius;
      }
      set
      {
        // ThumbCornerRadius is stored as text, so "1" and "1.0" count as different and both raise
        // a notification.
        if (!object.Equals( value, _thumbCornerRadius ))
        {
          _thumbCornerRadius = value;
          NotifyChange( "ThumbCornerRadius" );
        }
      }
    }

    /// <summary>
    /// Gets or sets the thumb corner radius unit attribute.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Appearance</category>
    /// <defaultValue>RelativeToShape</defaultValue>
    [Editable]
    [DisplayName( "Thumb Corner Radius Unit" )]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_ThumbCornerRadiusUnit_Category" )]
    [Saved]
    public CjsCornerRadiusUnit ThumbCornerRadiusUnit
    {
      get
      {
        return _thumbCornerRadiusUnit;
      }
      set
      {
        // ThumbCornerRadiusUnit is saved and editable but not bindable, unlike the other thumb
        // settings.
        if (!object.Equals( value, _thumbCornerRadiusUnit ))
        {
          _thumbCornerRadiusUnit = value;
          NotifyChange( "ThumbCornerRadiusUnit" );
        }
      }
    }

    /// <summary>
    /// Step specifies the smallest interval to which the Value property can be set.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Behavior</category>
    /// <defaultValue>1</defaultValue>
    [Saved]
    [Bindable]
    [Editable]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_Step_Category" )]
    [DisplayName( "Step" )]
    public int Step
    {
      get
      {
        return _step;
      }
      set
      {
        // A Step of zero or below is stored as given; no rule here keeps it positive.
        if (!object.Equals( value, _step ))
        {
          _step = value;
          NotifyChange( "Step" );
        }
      }
    }

    /// <summary>
    /// Min specifies the smallest value of the Range.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Behavior</category>
    /// <defaultValue>0</defaultValue>
    [Saved]
    [Bindable]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_Min_Category" )]
    [Editable]
    [DisplayName( "Min" )]
    public int Min
    {
      get
      {
        return _min;
      }
      set
      {
        // Min is not compared with Max or Value, so setting Min above Max leaves an empty range,
        // for example Min 50 with Max 10.
        if (!object.Equals( value, _min ))
        {
          _min = value;
          NotifyChange( "Min" );
        }
      }
    }

    /// <summary>
    /// Max specifies the largest value of the Range.
    /// </summary>
    /// <category>WebHMI_Slider_Props_Behavior</category>
    /// <defaultValue>100</defaultValue>
    [Editable]
    [DisplayName( "Max" )]
    [Bindable]
    [Saved]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_Max_Category" )]
    public int Max
    {
      get
      {
        return _max;
      }
      set
      {
        // Raising or lowering Max does not clamp Value; with Max 100 and Value 80, setting Max to
        // 50 leaves Value at 80.
        if (!object.Equals( value, _max ))
        {
          _max = value;
          NotifyChange( "Max" );
        }
      }
    }

    /// <summary>
    /// The value of the Slider.
    /// </summary>
    /// <value>The default value is 0.</value>
    /// <hmi>Values can be read and set.</hmi>
    /// <category>WebHMI_Slider_Props_Current</category>
    /// <defaultValue>0</defaultValue>
    [DisplayName( "Value" )]
    [Category( typeof( ControlResources ), "CjsSliderProxy_Props_Value_Category" )]
    [Published]
    [Editable]
    [Bindable]
    [Saved]
    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        // Value is stored without clamping to Min..Max or rounding to a multiple of Step; with Min
        // 0, Step 5, a value of 7 is kept as 7.
        if (!object.Equals( value, _value ))
        {
          _value = value;
          NotifyChange( "Value" );
        }
      }
    }

    /// <summary>
    /// Initializes a new object of type CjsSliderProxy.
    /// </summary>
    public CjsSliderProxy()
    {
      _thumbColor = new CjsColor(255, 255, 255, 255);
      _thumbSize = 15;
      _thumbCornerRadius = "1";
      _step = 1;
      _min = 0;
      _max = 100;
      _value = 0;
    }
  }
}
