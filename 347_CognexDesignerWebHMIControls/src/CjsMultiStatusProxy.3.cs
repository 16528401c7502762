/*
 * Defines the designer-side proxy for a multi-status control, exposing seven saved, editable and
 * bindable settings. Each property is backed by a private field. Each setter writes its field and
 * calls the inherited NotifyChange with the matching ExpandProperty member, but only when the new
 * value differs, so assigning an equal value raises nothing. No setter reads or touches another
 * property, so the properties can be set in any order.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using System;
  using System.Linq;

  using Cognex.Designer.Core;

  [Description(typeof(ControlResources), "CjsMultiStatusProxy_Description")]
  [DefaultComponentName("MultiStatus")]
  [DisplayName("MultiStatus")]
  [TypeName("CjsMultiStatus")]
  [Category("Controls")]
  public class CjsMultiStatusProxy : CjsStatusBaseProxy
  {
    #region Fields

    /// <summary>
    /// These fields are written only through the property setters below, so every stored change is
    /// paired with exactly one notification.
    /// </summary>
    private bool _ReverseOrder;
    private int _StartBit;
    private CjsColor _OnColor;
    private CjsColor _OffColor;
    private string _OnText;
    private string _OffText;
    private int _Count;

    #endregion // Fields

    #region Properties

    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_ReverseOrder_Category")]
    [DisplayName("Reverse Order")]
    public bool ReverseOrder
    {
      get { return _ReverseOrder; }
      set
      {
        // The equality guard means re-assigning the current value leaves the field as it is and
        // sends no notification.
        if (value != _ReverseOrder)
        {
          _ReverseOrder = value;
          NotifyChange(ExpandProperty.ReverseOrder);
        }
      }
    }

    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_StartBit_Category")]
    [DisplayName("Start Bit")]
    public int StartBit
    {
      get { return _StartBit; }
      set
      {
        if (value != _StartBit)
        {
          _StartBit = value;
          NotifyChange(ExpandProperty.StartBit);
        }
      }
    }

    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnColor_Category")]
    [DisplayName("Color: On")]
    public CjsColor OnColor
    {
      get { return _OnColor; }
      set
      {
        // Static object.Equals is used, so a null on either side is compared without throwing, and
        // CjsColor's own Equals decides whether two colors are the same.
        if (!Equals(value, _OnColor))
        {
          _OnColor = value;
          NotifyChange(ExpandProperty.Color_On);
        }
      }
    }


    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffColor_Category")]
    [DisplayName("Color: Off")]
    public CjsColor OffColor
    {
      get { return _OffColor; }
      set
      {
        if (!Equals(value, _OffColor))
        {
          _OffColor = value;
          NotifyChange(ExpandProperty.Color_Off);
        }
      }
    }

    
    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnText_Category")]
    [DisplayName("Text: On")]
    public string OnText
    {
      get { return _OnText; }
      set
      {
        // String != compares contents, so a different string instance with the same characters
        // raises no change, while null versus an empty string does count as a change.
        if (value != _OnText)
        {
          _OnText = value;
          NotifyChange(ExpandProperty.Text_On);
        }
      }
    }


    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffText_Category")]
    [DisplayName("Text: Off")]
    public string OffText
    {
      get { return _OffText; }
      set
      {
        if (value != _OffText)
        {
          _OffText = value;
          NotifyChange(ExpandProperty.Text_Off);
        }
      }
    }


    [Saved, Editable, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_Count_Category")]
    [DisplayName("Count")]
    [TypeEditor("int", 1, 128, 1)]
    public int Count
    {
      get { return _Count; }
      set
      {
        // The setter itself applies no bounds, so any int is stored as given; the field starts at
        // 0 until set.
        if (value != _Count)
        {
          _Count = value;
          NotifyChange(ExpandProperty.Count);
        }
      }
    }

    #endregion // Properties

    #region Constructor
    /// <summary>
    /// The constructor leaves all fields at their defaults, false, 0 and null for the strings,
    /// after CjsStatusBaseProxy's constructor runs.
    /// </summary>
    public CjsMultiStatusProxy()
      : base()
    {
    }
    #endregion // Constructor

  }
}
