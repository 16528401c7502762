using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote.View;
using Cognex.Designer.Scripting;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
  /// <summary>
  /// The Display3D control displays 3D surface data from an In-Sight 3D camera's Intellect application.
  /// </summary>
  [TypeName("CjsDisplay3D")]
  [Category("In-Sight")]
  [DefaultComponentName("Display3D")]
  [DisplayName("Display3D")]
  [Description(typeof(ControlResources), "CjsDisplay3DProxy_Description")]
  [Published("3D")]
  public class CjsDisplay3DProxy : CjsCompositeControlProxy
  {
    /// <summary>
    /// Initializes a new instance of the CjsDisplay3DProxy class.
    /// </summary>
    public CjsDisplay3DProxy()
      : base()
    {
    }

    /// <summary>
    /// Gets or sets the 3D intellect application specific cell to display.
    /// </summary>
    [Editable(false)]
    [DisplayName("Source")]
    [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_Source_Category")]
    [Saved]
    [TypeEditor("webhmi_disabled")]
    [Bindable]
    public View Source
    {
      get
      {
        return this.source;
      }

      set
      {
        // Null is accepted. object.Equals treats two nulls as equal, so clearing a source that is
        // already empty raises no notice.
        if (object.Equals(value, this.source))
        {
          return;
        }

        this.source = value;
        // The field is assigned first, then the notice is raised, so handlers reading Source see
        // the new view.
        this.NotifyChange("Source");
      }
    }

    /// <summary>
    /// Gets or sets the background color to display when there is no camera image available.
    /// </summary>
    [Saved]
    [Editable(false)]
    [Bindable]
    [DisplayName("Background Color")]
    [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_BackgroundColor_Category")]
    public CjsColor BackgroundColor
    {
      // Unlike the other properties here, this one is saved and bindable but has no Published
      // attribute, so it is not published as a tag.
      get
      {
        return this.backgroundColor;
      }

      set
      {
        if (object.Equals(value, this.backgroundColor))
        {
          return;
        }

        this.backgroundColor = value;
        this.NotifyChange("BackgroundColor");
      }
    }

    /// <summary>
    /// Gets or sets all of the information about the graphic that the Display3D control is displaying.
    /// </summary>
    [Saved]
    [Editable(false)]
    [Published(TagCreationOption.ReadWrite)]
    [Bindable]
    [TypeEditor("webhmi_disabled")]
    [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_SelectedGraphic_Category")]
    [DisplayName("Selected Graphic")]
    public CjsDisplayDataCollection SelectedGraphic
    {
      get
      {
        return this.selectedGraphic;
      }

      set
      {
        // The same collection instance always counts as equal. Edits made inside it and then
        // reassigned raise no notice, so a new collection must be assigned to raise one.
        if (object.Equals(value, this.selectedGraphic))
        {
          return;
        }

        this.selectedGraphic = value;
        this.NotifyChange("SelectedGraphic");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether height coloring will be enabled.
    /// </summary>
    [DisplayName("Enable Height Coloring")]
    [Editable(false)]
    [Bindable]
    [Saved]
    [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_EnableHeightColoring_Category")]
    [Published(TagCreationOption.ReadWrite)]
    public bool EnableHeightColoring
    {
      get
      {
        return this.enableHeightColoring;
      }

      set
      {
        // The boxed bools are compared by value, so writing true over true returns here without
        // raising a notice.
        if (object.Equals(value, this.enableHeightColoring))
        {
          return;
        }

        this.enableHeightColoring = value;
        // This name must match the property name and the AccessedThroughProperty entry on the
        // backing field.
        this.NotifyChange("EnableHeightColoring");
      }
    }

    /// <summary>
    /// The backing field for <see cref="Source"/>.
    /// </summary>
    [AccessedThroughProperty("Source")]
    private View source;

    /// <summary>
    /// The backing field for <see cref="BackgroundColor"/>.
    /// </summary>
    [AccessedThroughProperty("BackgroundColor")]
    private CjsColor backgroundColor;

    /// <summary>
    /// The backing field for <see cref="SelectedGraphic"/>.
    /// </summary>
    [AccessedThroughProperty("SelectedGraphic")]
    private CjsDisplayDataCollection selectedGraphic;

    /// <summary>
    /// The backing field for <see cref="EnableHeightColoring"/>.
    /// </summary>
    [AccessedThroughProperty("EnableHeightColoring")]
    private bool enableHeightColoring;
  }
}
