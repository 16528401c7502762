/*
 * Holds the designer-side settings of a multi-status control on top of the shared status base:
 * start bit, count, display order, and on/off colors and texts. Every property follows one
 * pattern: a private backing field, and a setter that stores the new value and calls NotifyChange
 * with the property's name only when the value actually differs. The attributes mark each property
 * as editable, saved and bindable.
 */
using Cognex.Designer.Core;
using System;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.Controls
{
  [TypeName("CjsMultiStatus")]
  [Description(typeof(ControlResources), "CjsMultiStatusProxy_Description")]
  [Category("Controls")]
  [DefaultComponentName("MultiStatus")]
  [DisplayName("MultiStatus")]
  public class CjsMultiStatusProxy : CjsStatusBaseProxy
  {
    #region Fields

    /// <summary>
    /// No initializer or constructor here assigns these fields, so each starts at its type default:
    /// false, 0 or null.
    /// </summary>
    private Boolean fieldReverseOrder;
    private Int32 fieldStartBit;
    private CjsColor fieldOnColor;
    private CjsColor fieldOffColor;
    private String fieldOnText;
    private String fieldOffText;
    private Int32 fieldCount;

    #endregion

    #region Properties

    [DisplayName("Reverse Order"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_ReverseOrder_Category")]
    public Boolean ReverseOrder
    {
      get { return fieldReverseOrder; }
      set
      {
        // Static Equals treats two nulls as equal, so writing an equal value returns without a
        // notification.
        if (!Equals(value, fieldReverseOrder))
        {
          fieldReverseOrder = value;

          NotifyChange("ReverseOrder");
        }
      }
    }

    [DisplayName("Start Bit"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_StartBit_Category")]
    public Int32 StartBit
    {
      get { return fieldStartBit; }
      set
      {
        if (!Equals(value, fieldStartBit))
        {
          fieldStartBit = value;

          NotifyChange("StartBit");
        }
      }
    }

    [DisplayName("Color: On"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnColor_Category")]
    public CjsColor OnColor
    {
      get { return fieldOnColor; }
      set
      {
        // Whether an equal but separate CjsColor counts as unchanged depends on CjsColor's own
        // Equals.
        if (!Equals(value, fieldOnColor))
        {
          fieldOnColor = value;

          NotifyChange("OnColor");
        }
      }
    }

    [DisplayName("Color: Off"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffColor_Category")]
    public CjsColor OffColor
    {
      get { return fieldOffColor; }
      set
      {
        if (!Equals(value, fieldOffColor))
        {
          fieldOffColor = value;

          NotifyChange("OffColor");
        }
      }
    }

    [DisplayName("Text: On"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OnText_Category")]
    public String OnText
    {
      get { return fieldOnText; }
      set
      {
        if (!Equals(value, fieldOnText))
        {
          fieldOnText = value;

          NotifyChange("OnText");
        }
      }
    }

    [DisplayName("Text: Off"), Editable, Saved, Bindable]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_OffText_Category")]
    public String OffText
    {
      get { return fieldOffText; }
      set
      {
        if (!Equals(value, fieldOffText))
        {
          fieldOffText = value;

          NotifyChange("OffText");
        }
      }
    }

    /// <summary>
    /// The editor gets the arguments 1, 128 and 1, but the setter itself checks no range. Any Int32
    /// assigned in code or through a binding is stored as given.
    /// </summary>
    [DisplayName("Count"), Editable, Saved, Bindable, TypeEditor("int", 1, 128, 1)]
    [Category(typeof(ControlResources), "CjsMultiStatusProxy_Props_Count_Category")]
    public Int32 Count
    {
      get { return fieldCount; }
      set
      {
        if (!Equals(value, fieldCount))
        {
          fieldCount = value;

          NotifyChange("Count");
        }
      }
    }

    #endregion
  }
}
