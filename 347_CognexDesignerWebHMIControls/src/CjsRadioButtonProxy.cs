/*
 * Holds the design-time state of a radio button control as twelve private fields, each exposed
 * through a property whose setter follows one pattern. The setter compares the new value with the
 * stored one, returns early when they are equal, and otherwise stores it and calls the inherited
 * NotifyChange with the property's name. Because of that early return, repeated assignments of the
 * same value raise no notification. All twelve properties carry Saved, Bindable and
 * EditableAttribute(false), while Checked alone is also marked Published with a default tag.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using System;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// The class attributes set the component's default name, display name, resource-backed
  /// description, toolbox category and the type name "CjsRadioButton"; font handling beyond
  /// FontSize comes from CjsControlWithFontProxy.
  /// </summary>
  [DefaultComponentName("RadioButton")]
  [DisplayName("RadioButton")]
  [Description(typeof (ControlResources), "CjsRadioButtonProxy_Description")]
  [Category("Controls")]
  [TypeName("CjsRadioButton")]
  public class CjsRadioButtonProxy : CjsControlWithFontProxy
  {
    /// <summary>
    /// Each backing field starts at its language default (false, 0, null or the default of its
    /// type) until a setter assigns it, and the getters return these fields unchanged.
    /// </summary>
    private bool m_Checked;
    private CjsColor m_MarkColor;
    private CjsColor m_CircleBorderColor;
    private CjsColor m_CircleBackgroundColor;
    private bool m_bTextToRight;
    private CjsBorderStyle m_BorderStyle;
    private int m_BorderSize;
    /// <summary>
    /// Text and GroupName start as null; a null here is returned as is by the getters, with no
    /// substitution.
    /// </summary>
    private string m_strText;
    private int m_Int32FontSize;
    private CjsTextAlignment m_TextAlign;
    private int m_Int32TextPadding;
    private string m_strGroupName;

    /// <summary>
    /// Checked is the only property with the Published attribute, using
    /// TagCreationOption.CreateDefaultTag; the other eleven are saved and bindable but not
    /// published.
    /// </summary>
    [EditableAttribute(false)]
    [Saved]
    [Bindable]
    [Published(TagCreationOption.CreateDefaultTag)]
    [DisplayName("Checked")]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_Checked_Category")]
    public bool Checked
    {
      get
      {
        return this.m_Checked;
      }
      set
      {
        // Both operands are boxed and passed to the static object.Equals, which returns true when
        // both are null or when the first one's Equals accepts the second, so unchanged values
        // exit before NotifyChange.
        if (object.Equals((object) value, (object) this.m_Checked))
          return;
        this.m_Checked = value;
        // The string passed to NotifyChange is written by hand and must be kept equal to the
        // property name if the property is renamed.
        this.NotifyChange("Checked");
      }
    }

    [DisplayName("Mark Color")]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_MarkColor_Category")]
    [EditableAttribute(false)]
    [Saved]
    [Bindable]
    public CjsColor MarkColor
    {
      get
      {
        return this.m_MarkColor;
      }
      set
      {
        // Whether two CjsColor values count as equal depends on the Equals that CjsColor defines,
        // which decides if a repeated assignment is suppressed.
        if (object.Equals((object) value, (object) this.m_MarkColor))
          return;
        this.m_MarkColor = value;
        this.NotifyChange("MarkColor");
      }
    }

    [DisplayName("Circle Border Color")]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_CircleBorderColor_Category")]
    [EditableAttribute(false)]
    [Saved]
    [Bindable]
    public CjsColor CircleBorderColor
    {
      get
      {
        return this.m_CircleBorderColor;
      }
      set
      {
        if (object.Equals((object) value, (object) this.m_CircleBorderColor))
          return;
        this.m_CircleBorderColor = value;
        this.NotifyChange("CircleBorderColor");
      }
    }

    [DisplayName("Circle Background Color")]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_CircleBackgroundColor_Category")]
    [EditableAttribute(false)]
    [Saved]
    [Bindable]
    public CjsColor CircleBackgroundColor
    {
      get
      {
        return this.m_CircleBackgroundColor;
      }
      set
      {
        if (object.Equals((object) value, (object) this.m_CircleBackgroundColor))
          return;
        this.m_CircleBackgroundColor = value;
        this.NotifyChange("CircleBackgroundColor");
      }
    }

    [EditableAttribute(false)]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_TextToRight_Category")]
    [DisplayName("Text To Right")]
    [Saved]
    [Bindable]
    public bool TextToRight
    {
      get
      {
        return this.m_bTextToRight;
      }
      set
      {
        // bool.Equals with two object arguments resolves to the inherited static object.Equals, so
        // this check behaves like the other setters.
        if (bool.Equals((object) value, (object) this.m_bTextToRight))
          return;
        this.m_bTextToRight = value;
        this.NotifyChange("TextToRight");
      }
    }

    [Saved]
    [EditableAttribute(false)]
    [DisplayName("Border Style")]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_BorderStyle_Category")]
    [Bindable]
    public CjsBorderStyle BorderStyle
    {
      get
      {
        return this.m_BorderStyle;
      }
      set
      {
        if (object.Equals((object) value, (object) this.m_BorderStyle))
          return;
        this.m_BorderStyle = value;
        this.NotifyChange("BorderStyle");
      }
    }

    [DisplayName("Border Size")]
    [EditableAttribute(false)]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_BorderSize_Category")]
    [Saved]
    [Bindable]
    public int BorderSize
    {
      get
      {
        return this.m_BorderSize;
      }
      set
      {
        // For example, with BorderSize at 2, setting 2 returns here silently, while setting 3
        // stores 3 and notifies "BorderSize".
        if (object.Equals((object) value, (object) this.m_BorderSize))
          return;
        this.m_BorderSize = value;
        this.NotifyChange("BorderSize");
      }
    }

    [DisplayName("Text")]
    [EditableAttribute(false)]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_Text_Category")]
    [Bindable]
    [Saved]
    public string Text
    {
      get
      {
        return this.m_strText;
      }
      set
      {
        // String equality compares by value, so assigning a new string with the same characters
        // raises no change, and null followed by null also returns here.
        if (object.Equals((object) value, (object) this.m_strText))
          return;
        this.m_strText = value;
        this.NotifyChange("Text");
      }
    }

    [DisplayName("Font Size")]
    [Saved]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_FontSize_Category")]
    [Bindable]
    [EditableAttribute(false)]
    public int FontSize
    {
      get
      {
        return this.m_Int32FontSize;
      }
      set
      {
        // Nothing limits FontSize; zero or negative values are stored and notified like any other
        // change.
        if (object.Equals((object) value, (object) this.m_Int32FontSize))
          return;
        this.m_Int32FontSize = value;
        this.NotifyChange("FontSize");
      }
    }

    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_TextAlignment_Category")]
    [EditableAttribute(false)]
    [Saved]
    [DisplayName("Text Alignment")]
    [Bindable]
    public CjsTextAlignment TextAlignment
    {
      get
      {
        return this.m_TextAlign;
      }
      set
      {
        if (object.Equals((object) value, (object) this.m_TextAlign))
          return;
        this.m_TextAlign = value;
        this.NotifyChange("TextAlignment");
      }
    }

    [DisplayName("Text Padding")]
    [EditableAttribute(false)]
    [Bindable]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_TextPadding_Category")]
    [Saved]
    public int TextPadding
    {
      get
      {
        return this.m_Int32TextPadding;
      }
      set
      {
        // TextPadding is accepted without range checks, the same as BorderSize and FontSize.
        if (object.Equals((object) value, (object) this.m_Int32TextPadding))
          return;
        this.m_Int32TextPadding = value;
        this.NotifyChange("TextPadding");
      }
    }

    [Saved]
    [DisplayName("Group Name")]
    [EditableAttribute(false)]
    [Category(typeof (ControlResources), "CjsRadioButtonProxy_Props_GroupName_Category")]
    [Bindable]
    public string GroupName
    {
      get
      {
        return this.m_strGroupName;
      }
      set
      {
        // GroupName is stored and notified like the other properties; this setter does nothing to
        // other radio buttons and does not touch Checked.
        if (object.Equals((object) value, (object) this.m_strGroupName))
          return;
        this.m_strGroupName = value;
        this.NotifyChange("GroupName");
      }
    }
  }
}
