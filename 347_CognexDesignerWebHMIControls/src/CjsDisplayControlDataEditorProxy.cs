using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// The DisplayDataEditor is a display data object editing control linked to a DisplayData object,
  /// which is a two-dimensional grid of controls that display reduced-resolution pass/fail images.
  /// </summary>
  [TypeName("CjsDisplayControlDataEditor")]
  [Category("Vision Controls and Displays")]
  [DefaultComponentName("DisplayDataEditor")]
  [DisplayName("Display Data Editor")]
  [Description(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Description")]
  [Published("InSightControllerFunctions")]
  public class CjsDisplayControlDataEditorProxy : CjsTableBaseProxy
  {
    /// <summary>
    /// Initializes a new instance of the CjsDisplayControlDataEditorProxy class.
    /// </summary>
    public CjsDisplayControlDataEditorProxy()
      : base()
    {
    }

    /// <summary>
    /// Gets or sets the table of editable display data.
    /// </summary>
    [Saved]
    [TypeEditor("webhmi_disabled")]
    [Published(TagCreationOption.ReadWrite)]
    [DisplayName("Data")]
    [Category(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Props_Data_Category")]
    [Bindable]
    [Editable(false)]
    public CjsDisplayDataCollection Data
    {
      get
      {
        return this.data;
      }

      set
      {
        // Reassigning the same collection instance does nothing, and so does null over null. Only
        // a different or unequal collection raises a notice.
        if (object.Equals(value, this.data))
        {
          return;
        }

        this.data = value;
        // The field is set before notifying so that handlers reading Data get the new collection.
        this.NotifyChange("Data");
      }
    }

    /// <summary>
    /// The backing field for <see cref="Data"/>.
    /// </summary>
    [AccessedThroughProperty("Data")]
    private CjsDisplayDataCollection data;
  }
}
