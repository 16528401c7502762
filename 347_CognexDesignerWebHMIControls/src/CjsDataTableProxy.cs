using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Database;
using Cognex.Designer.Scripting;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// The class defines the labeling for a data table.
  /// </summary>
  [TypeName("CjsDataTable")]
  [Category("Data Display")]
  [DefaultComponentName("DataTable")]
  [DisplayName("Data Table")]
  [Description(typeof(ControlResources), "CjsDataTableProxy_Description")]
  public class CjsDataTableProxy : CjsTableBaseProxy
  {
    /// <summary>
    /// Initializes a new instance of the CjsDataTableProxy class.
    /// </summary>
    public CjsDataTableProxy()
      : base()
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether the table automatically scrolls down when new rows are added.
    /// </summary>
    [Saved]
    [Published(TagCreationOption.ReadWrite)]
    [Bindable]
    [Category(typeof(ControlResources), "CjsDataTableProxy_Props_AutoScroll_Category")]
    [DisplayName("AutoScroll")]
    [Editable(false)]
    public bool AutoScroll
    {
      get
      {
        return this.autoScroll;
      }
      set
      {
        // Writing the current value, for example from a binding or a tag, returns here without
        // raising a change notice.
        if (object.Equals(value, this.autoScroll))
        {
          return;
        }
        this.autoScroll = value;
        // The field is set before the notice so that listeners reading AutoScroll see the new
        // value. The string must match the property name exactly.
        this.NotifyChange("AutoScroll");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the control is readonly or is available for data entry.
    /// If the value is True, the user cannot enter information into the control.
    /// If the value is False, the user can enter information into the control.
    /// </summary>
    [Saved]
    public new bool Readonly
    {
      get
      {
        return base.Readonly;
      }
      set
      {
        // The value is stored only in the base. Because this property hides rather than overrides,
        // code holding a base-typed reference reaches base.Readonly directly.
        base.Readonly = value;
      }
    }

    /// <summary>
    /// Gets or sets the content of the table.
    /// </summary>
    [Saved]
    [Published(TagCreationOption.ReadWrite)]
    [Bindable]
    [TypeEditor("webhmi_disabled")]
    [Category(typeof(ControlResources), "CjsDataTableProxy_Props_Content_Category")]
    [DisplayName("Content")]
    [Editable(false)]
    public ITabularData Content
    {
      get
      {
        return this.content;
      }
      set
      {
        // object.Equals is true for the same instance, so reassigning a table that was changed in
        // place raises no notice.
        if (object.Equals(value, this.content))
        {
          return;
        }
        this.content = value;
        this.NotifyChange("Content");
      }
    }

    /// <summary>
    /// The backing field for <see cref="AutoScroll"/>.
    /// </summary>
    [AccessedThroughProperty("AutoScroll")]
    private bool autoScroll;

    /// <summary>
    /// The backing field for <see cref="Content"/>.
    /// </summary>
    [AccessedThroughProperty("Content")]
    private ITabularData content;
  }
}
