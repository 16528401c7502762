/*
 * Declares a design-time proxy for a recorded-image viewer control, holding its settings in plain
 * fields behind properties. Each settable property follows one pattern: the getter returns its
 * backing field, and the setter compares the new value with the stored one through static
 * object.Equals. Only when the values differ does the setter store the value and call NotifyChange
 * with the property's name, so assigning an equal value raises nothing. No property reads or
 * writes another, so they can be assigned in any order. The three published methods and the
 * constructor change no state, and AcceptDesignerPaste always reports false.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using System.Runtime.CompilerServices;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Tags;

  /// <summary>
  /// The suppression covers the whole class and only affects code analysis runs; it has no effect
  /// on runtime behavior.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
      Justification = "generated code")]

  [Description(typeof(ControlResources), "CjsRecordedImageViewerProxy_Description")]
  [Category("Vision Controls and Displays")]
  [DefaultComponentName("RecordedImageViewer")]
  [TypeName("CjsRecordedImageViewer")]
  [DisplayName("Recorded Image Viewer")]
  public class CjsRecordedImageViewerProxy : CjsPanelProxy
  {
    #region Property EnableZoomLabel implementation

    /// <summary>
    /// Starts as false, as every bool field here does, until the setter assigns it.
    /// </summary>
    private bool enableZoomLabel;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category")]
    [DisplayName("Enable Zoom Label")]
    [Editable(false)]
    [Bindable]
    public bool EnableZoomLabel
    {
      // NoInlining keeps each accessor as its own call rather than folding it into callers; the
      // same attribute is repeated on every accessor and method below.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.enableZoomLabel;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Equals here is static object.Equals with both bools boxed, so setting true twice in a
        // row stores and notifies once, and the second assignment does nothing.
        if (!Equals(value, this.enableZoomLabel))
        {
          this.enableZoomLabel = value;

          // The field is written before NotifyChange runs, so any listener that reads the getter
          // during the notification already sees the new value.
          this.NotifyChange(nameof(this.EnableZoomLabel));
        }
      }
    }

    #endregion

    #region Property ShowPanControl implementation

    /// <summary>
    /// Starts as false, and the setter raises NotifyChange only when the stored value flips.
    /// </summary>
    private bool showPanControl;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowPanControl_Category")]
    [DisplayName("Show Pan Control")]
    [Editable(false)]
    [Bindable]
    public bool ShowPanControl
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.showPanControl;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (!Equals(value, this.showPanControl))
        {
          this.showPanControl = value;

          this.NotifyChange(nameof(this.ShowPanControl));
        }
      }
    }

    #endregion

    #region Property ShowToolbar implementation

    private bool showToolbar;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ShowToolbar_Category")]
    [DisplayName("Show Toolbar")]
    [Editable(false)]
    [Bindable]
    public bool ShowToolbar
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.showToolbar;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (!Equals(value, this.showToolbar))
        {
          this.showToolbar = value;

          this.NotifyChange(nameof(this.ShowToolbar));
        }
      }
    }

    #endregion

    #region Property EnableGraphics implementation

    /// <summary>
    /// Starts as false, and the setter raises NotifyChange only when the stored value flips.
    /// </summary>
    private bool enableGraphics;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_EnableGraphics_Category")]
    [DisplayName("Enable Graphics")]
    [Editable(false)]
    [Bindable]
    public bool EnableGraphics
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.enableGraphics;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (!Equals(value, this.enableGraphics))
        {
          this.enableGraphics = value;

          this.NotifyChange(nameof(this.EnableGraphics));
        }
      }
    }

    #endregion

    #region Property ZoomLevel implementation

    /// <summary>
    /// Starts at 0.0 until assigned.
    /// </summary>
    private double zoomLevel;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_ZoomLevel_Category")]
    [DisplayName("Zoom Level")]
    [Editable(false)]
    [TypeEditor("webhmi_disabled")]
    [Bindable]
    [Published(TagCreationOption.Create)]
    public double ZoomLevel
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.zoomLevel;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Boxed doubles compare through double.Equals, which treats NaN as equal to NaN and 0.0 as
        // equal to -0.0. For example, assigning NaN twice notifies once, and assigning -0.0 while
        // 0.0 is stored neither stores it nor notifies.
        if (!Equals(value, this.zoomLevel))
        {
          this.zoomLevel = value;

          this.NotifyChange(nameof(this.ZoomLevel));
        }
      }
    }

    #endregion

    #region Property SelectedImage implementation

    /// <summary>
    /// Starts as null until assigned.
    /// </summary>
    private string selectedImage;

    [Saved]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_SelectedImage_Category")]
    [DisplayName("Selected Image")]
    [Editable(false)]
    [Bindable]
    public string SelectedImage
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.selectedImage;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Strings compare by ordinal value, so changing null to "a.png" notifies, and so does
        // changing "a.png" to "A.png", because case counts.
        if (!Equals(value, this.selectedImage))
        {
          this.selectedImage = value;

          this.NotifyChange(nameof(this.SelectedImage));
        }
      }
    }

    #endregion

    #region Property Authorization implementation

    /// <summary>
    /// The explicit false initializer matches the default every other bool field gets implicitly.
    /// </summary>
    private bool authorization = false;

    /// <summary>
    /// Unlike the other properties, Authorization carries only Saved, with no Bindable, Editable,
    /// Category or DisplayName attribute.
    /// </summary>
    [Saved]
    public bool Authorization
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.authorization;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (!Equals(value, this.authorization))
        {
          this.authorization = value;

          this.NotifyChange(nameof(this.Authorization));
        }
      }
    }

    #endregion

    #region Property Enabled implementation

    private bool enabled;

    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Enabled_Category")]
    [Saved]
    [Bindable]
    [Editable(false)]
    [DisplayName("Enabled")]
    public bool Enabled
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.enabled;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Same guard as the other bool setters: an unchanged value skips both the store and
        // NotifyChange.
        if (!Equals(value, this.enabled))
        {
          this.enabled = value;

          this.NotifyChange(nameof(this.Enabled));
        }
      }
    }

    #endregion

    #region Property BackgroundColor implementation

    private CjsColor backgroundColor;

    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_BackgroundColor_Category")]
    [DisplayName("Background Color")]
    [Bindable]
    [Editable(false)]
    [Saved]
    public CjsColor BackgroundColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.backgroundColor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // object.Equals defers to CjsColor's own Equals, so what counts as a change, and therefore
        // a notification, depends on how that type defines equality.
        if (!Equals(value, this.backgroundColor))
        {
          this.backgroundColor = value;

          this.NotifyChange(nameof(this.BackgroundColor));
        }
      }
    }

    #endregion

    #region Property Directory implementation

    /// <summary>
    /// Inside this class the name Directory resolves to this property, so code here that needs
    /// System.IO.Directory must spell out the full type name.
    /// </summary>
    private string directory;

    [Bindable]
    [Saved]
    [Editable(false)]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Directory_Category")]
    [DisplayName("Directory")]
    public string Directory
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.directory;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Ordinal comparison as for SelectedImage: a path differing only in letter case counts as
        // a change and notifies.
        if (!Equals(value, this.directory))
        {
          this.directory = value;

          this.NotifyChange(nameof(this.Directory));
        }
      }
    }

    #endregion

    #region Property OrderBy implementation

    private CjsFileOrder orderBy;

    [Saved]
    [DisplayName("Order by")]
    [Bindable]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_OrderBy_Category")]
    [Editable(false)]
    public CjsFileOrder OrderBy
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.orderBy;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // object.Equals falls through to CjsFileOrder's own equality, so assigning the value
        // already stored raises no notification.
        if (!Equals(value, this.orderBy))
        {
          this.orderBy = value;

          this.NotifyChange(nameof(this.OrderBy));
        }
      }
    }

    #endregion

    #region Property FileSelectorVisible implementation

    private bool fileSelectorVisible;

    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category")]
    [DisplayName("Show File Selector")]
    [Bindable]
    [Saved]
    [Editable(false)]
    public bool FileSelectorVisible
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.fileSelectorVisible;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Same guard as the other bool setters: an unchanged value skips both the store and
        // NotifyChange.
        if (!Equals(value, this.fileSelectorVisible))
        {
          this.fileSelectorVisible = value;

          this.NotifyChange(nameof(this.FileSelectorVisible));
        }
      }
    }

    #endregion

    #region Property Filter implementation

    private string filter;

    [Bindable]
    [Saved]
    [Editable(false)]
    [Category(typeof(ControlResources), "CjsRecordedImageViewerProxy_Props_Filter_Category")]
    [DisplayName("Filter")]
    public string Filter
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.filter;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Ordinal comparison as for SelectedImage: a filter differing only in letter case counts
        // as a change and notifies.
        if (!Equals(value, this.filter))
        {
          this.filter = value;

          this.NotifyChange(nameof(this.Filter));
        }
      }
    }

    #endregion

    #region Method Refresh implementation

    /// <summary>
    /// Published so it can be called as an action; its body touches no field, so calling it changes
    /// no property and raises no NotifyChange.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Published]
    public void Refresh()
    {
    }

    #endregion

    #region Method PreviousImage implementation

    /// <summary>
    /// Like Refresh, it is published with a body that touches no field; in particular, it leaves
    /// SelectedImage unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Published]
    public void PreviousImage()
    {
    }

    #endregion

    #region Method NextImage implementation

    /// <summary>
    /// Like PreviousImage, it changes no field and raises no notification when called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Published]
    public void NextImage()
    {
    }

    #endregion

    /// <summary>
    /// Gets a value indicating whether this <see cref="CjsRecordedImageViewerProxy"/>
    /// accepts paste in the design time.
    /// </summary>
    /// <returns><c>true</c> if it accepts paste; otherwise, <c>false</c>.
    /// </returns>
    public override bool AcceptDesignerPaste
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns the constant false with no backing field or setter, so no instance state can
        // change the answer.
        return false;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CjsRecordedImageViewerProxy"/> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CjsRecordedImageViewerProxy()
    {
    }
  }
}
