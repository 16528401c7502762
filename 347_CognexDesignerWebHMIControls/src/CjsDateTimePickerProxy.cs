using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// The CjsDateTimePickerProxy class is a scripting proxy for the CjsDateTimePicker control.
  /// It contains the properties that are available to the application through scripting.
  /// </summary>
  [TypeName("CjsDateTimePicker")]
  [Category("User Inputs")]
  [DefaultComponentName("DateTimeEntry")]
  [DisplayName("Date Time Entry")]
  [Description(typeof(ControlResources), "CjsDateTimePickerProxy_Description")]
  public class CjsDateTimePickerProxy : CjsControlWithFontProxy
  {
    /// <summary>
    /// Initializes a new instance of the CjsDateTimePickerProxy class.
    /// </summary>
    public CjsDateTimePickerProxy()
      : base()
    {
    }

    /// <summary>
    /// Gets or sets a value that specifies the format for Date/Time.
    /// </summary>
    [Saved]
    [Bindable]
    [Editable(false)]
    [Published(TagCreationOption.ReadWrite)]
    [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Format_Category")]
    [DisplayName("Format")]
    public CjsDateTimeFormat Format
    {
      get
      {
        return this.format;
      }
      set
      {
        // Only a format different from the current one raises a notice. Assigning the current
        // format does nothing.
        if (object.Equals(value, this.format))
        {
          return;
        }
        this.format = value;
        // This string must match the property name exactly, because renaming the property does not
        // update it.
        this.NotifyChange("Format");
      }
    }

    /// <summary>
    /// Gets or sets the value of the control.
    /// </summary>
    [Saved]
    [Bindable]
    [Editable(false)]
    [Published(TagCreationOption.ReadWrite)]
    [Category(typeof(ControlResources), "CjsDateTimePickerProxy_Props_Value_Category")]
    [DisplayName("Value")]
    public CjsDateTime Value
    {
      get
      {
        return this.dateTimeValue;
      }
      set
      {
        // Two nulls count as equal. If CjsDateTime overrides Equals, an equal but distinct
        // instance also raises no notice.
        if (object.Equals(value, this.dateTimeValue))
        {
          return;
        }
        this.dateTimeValue = value;
        // The field is assigned before the notice so that handlers reading Value get the new date
        // and time.
        this.NotifyChange("Value");
      }
    }

    /// <summary>
    /// The backing field for Format.
    /// </summary>
    [AccessedThroughProperty("Format")]
    private CjsDateTimeFormat format;

    /// <summary>
    /// The backing field for <see cref="Value"/>.
    /// </summary>
    [AccessedThroughProperty("Value")]
    private CjsDateTime dateTimeValue;
  }
}
