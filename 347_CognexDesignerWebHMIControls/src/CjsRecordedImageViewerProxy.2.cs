/*
 * Describes a recorded image viewer control to the designer as a proxy whose thirteen properties
 * each keep a private backing field, are marked Saved(true) and report changes through
 * NotifyChange. Every setter first compares the incoming value with the stored one and returns
 * early when they are equal, so a notification goes out only on a real change. Refresh,
 * PreviousImage and NextImage are published as commands. ZoomLevel is the only property here with
 * a Published attribute, and AcceptDesignerPaste turns down pasting this control in the designer.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
  [TypeName(Namespace = "Cognex.Designer.WebHMI.Controls", Name = "CjsRecordedImageViewer", Version = "1.0.0", FixedId = "30CE1564-9FE1-4A30-9D89-A3A12A4BE2A9")]
  [Category("In-Sight")]
  [Description(typeof (ControlResources), "CjsRecordedImageViewerProxy_Description")]
  [DefaultComponentName(BaseName = "RecordedImageViewer")]
  [DisplayName("RecordedImageViewer")]
  public class CjsRecordedImageViewerProxy : CjsPanelProxy
  {
    /// <summary>
    /// The constructor assigns nothing, so each backing field starts at its type's default (false
    /// for the flags, 0.0 for the zoom, null for the strings) until a setter runs.
    /// </summary>
    private bool enableZoomLabel;
    private bool showPanControl;
    private bool showToolbar;
    private bool enableGraphics;
    private double zoomLevel;
    private string selectedImage;
    private bool authorization;
    private bool enabled;
    private CjsColor backgroundColor;
    private string directory;
    private CjsFileOrder orderBy;
    private bool fileSelectorVisible;
    private string filter;

    [Editable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_EnableZoomLabel_Category")]
    [Bindable(false)]
    [DisplayName("Enable Zoom Label")]
    [Saved(true)]
    public bool EnableZoomLabel
    {
      get
      {
        return this.enableZoomLabel;
      }
      set
      {
        // The values are boxed and compared with object.Equals, so assigning true to a flag that
        // is already true returns here and sends no notification.
        if (object.Equals((object) value, (object) this.enableZoomLabel))
          return;
        this.enableZoomLabel = value;
        // The string passed must match the property name exactly; if the property is renamed and
        // this literal is not, the change is reported under the old name.
        this.NotifyChange("EnableZoomLabel");
      }
    }

    [Editable(false)]
    [Bindable(false)]
    [DisplayName("Show Pan Control")]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_ShowPanControl_Category")]
    [Saved(true)]
    public bool ShowPanControl
    {
      get
      {
        return this.showPanControl;
      }
      set
      {
        if (object.Equals((object) value, (object) this.showPanControl))
          return;
        this.showPanControl = value;
        this.NotifyChange("ShowPanControl");
      }
    }

    [DisplayName("Show Toolbar")]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_ShowToolbar_Category")]
    [Saved(true)]
    [Bindable(false)]
    [Editable(false)]
    public bool ShowToolbar
    {
      get
      {
        return this.showToolbar;
      }
      set
      {
        if (object.Equals((object) value, (object) this.showToolbar))
          return;
        this.showToolbar = value;
        this.NotifyChange("ShowToolbar");
      }
    }

    [DisplayName("Enable Graphics")]
    [Bindable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_EnableGraphics_Category")]
    [Editable(false)]
    [Saved(true)]
    public bool EnableGraphics
    {
      get
      {
        return this.enableGraphics;
      }
      set
      {
        if (object.Equals((object) value, (object) this.enableGraphics))
          return;
        this.enableGraphics = value;
        this.NotifyChange("EnableGraphics");
      }
    }

    /// <summary>
    /// Unlike the other properties, this one carries Published with Custom tag creation and a
    /// TypeEditor attribute, while still being non-editable and non-bindable like its siblings.
    /// </summary>
    [Bindable(false)]
    [Editable(false)]
    [TypeEditor(EditorClass = "webhmi_disabled", IsDataSpecific = false, Attributes = new object[] {})]
    [Published(Tags.TagCreationOption.Custom)]
    [Saved(true)]
    [DisplayName("Zoom Level")]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_ZoomLevel_Category")]
    public double ZoomLevel
    {
      get
      {
        return this.zoomLevel;
      }
      set
      {
        // Double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, so setting NaN twice,
        // or changing 0.0 to -0.0, returns early without notifying.
        if (object.Equals(value, this.zoomLevel))
          return;
        this.zoomLevel = value;
        this.NotifyChange("ZoomLevel");
      }
    }

    [Editable(false)]
    [Bindable(false)]
    [Saved(true)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_SelectedImage_Category")]
    [DisplayName("Selected Image")]
    public string SelectedImage
    {
      get
      {
        return this.selectedImage;
      }
      set
      {
        // Strings compare by value, ordinal and case-sensitive: "a" to "A" notifies, null to null
        // returns early, and null to an empty string counts as a change and notifies.
        if (object.Equals((object) value, (object) this.selectedImage))
          return;
        this.selectedImage = value;
        this.NotifyChange("SelectedImage");
      }
    }

    /// <summary>
    /// This is the only property in the class without Bindable(false); it is still marked
    /// non-editable.
    /// </summary>
    [Editable(false)]
    [Saved(true)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_Authorization_Category")]
    [DisplayName("Authorization")]
    public bool Authorization
    {
      get
      {
        return this.authorization;
      }
      set
      {
        if (object.Equals((object) value, (object) this.authorization))
          return;
        this.authorization = value;
        this.NotifyChange("Authorization");
      }
    }

    [Editable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_Enabled_Category")]
    [DisplayName("Enabled")]
    [Saved(true)]
    [Bindable(false)]
    public bool Enabled
    {
      get
      {
        return this.enabled;
      }
      set
      {
        if (object.Equals((object) value, (object) this.enabled))
          return;
        this.enabled = value;
        this.NotifyChange("Enabled");
      }
    }

    [DisplayName("Background Color")]
    [Bindable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_BackgroundColor_Category")]
    [Saved(true)]
    [Editable(false)]
    public CjsColor BackgroundColor
    {
      get => this.backgroundColor;
      set
      {
        if (object.Equals((object) value, (object) this.backgroundColor))
          return;
        this.backgroundColor = value;
        this.NotifyChange("BackgroundColor");
      }
    }

    [Bindable(false)]
    [Editable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_Directory_Category")]
    [Saved(true)]
    [DisplayName("Directory")]
    public string Directory
    {
      get
      {
        return this.directory;
      }
      set
      {
        // The path is stored exactly as given; this setter does no trimming, normalising or
        // existence check, so values differing only in case or a trailing separator count as
        // changes.
        if (object.Equals((object) value, (object) this.directory))
          return;
        this.directory = value;
        this.NotifyChange("Directory");
      }
    }

    [Editable(false)]
    [Bindable(false)]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_OrderBy_Category")]
    [Saved(true)]
    [DisplayName("Order by")]
    public CjsFileOrder OrderBy
    {
      get
      {
        return this.orderBy;
      }
      set
      {
        if (object.Equals((object) value, (object) this.orderBy))
          return;
        this.orderBy = value;
        this.NotifyChange("OrderBy");
      }
    }

    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_FileSelectorVisible_Category")]
    [DisplayName("Show File Selector")]
    [Bindable(false)]
    [Saved(true)]
    [Editable(false)]
    public bool FileSelectorVisible
    {
      get
      {
        return this.fileSelectorVisible;
      }
      set
      {
        if (object.Equals((object) value, (object) this.fileSelectorVisible))
          return;
        this.fileSelectorVisible = value;
        this.NotifyChange("FileSelectorVisible");
      }
    }

    [Editable(false)]
    [DisplayName("Filter")]
    [Category(typeof (ControlResources), "CjsRecordedImageViewerProxy_Props_Filter_Category")]
    [Bindable(false)]
    [Saved(true)]
    public string Filter
    {
      get
      {
        return this.filter;
      }
      set
      {
        // As with Directory, the filter text is kept verbatim and only an exact string match skips
        // the notification.
        if (object.Equals((object) value, (object) this.filter))
          return;
        this.filter = value;
        this.NotifyChange("Filter");
      }
    }

    /// <summary>
    /// Published with default tag creation and neutral direction; calling it on the proxy changes
    /// no field and raises no notification.
    /// </summary>
    [Published(Tags.TagCreationOption.Default, Direction.Neutral)]
    public void Refresh()
    {
    }

    /// <summary>
    /// Same published shape as Refresh; on the proxy it leaves SelectedImage and every other field
    /// untouched.
    /// </summary>
    [Published(Tags.TagCreationOption.Default, Direction.Neutral)]
    public void PreviousImage()
    {
    }

    /// <summary>
    /// Mirrors PreviousImage; stepping through images is not tracked by any state kept in this
    /// class.
    /// </summary>
    [Published(Tags.TagCreationOption.Default, Direction.Neutral)]
    public void NextImage()
    {
    }

    /// <summary>
    /// The override returns false whatever the property values are, so the designer's paste is
    /// refused for this control.
    /// </summary>
    public override bool AcceptDesignerPaste
    {
      get
      {
        return false;
      }
    }

    public CjsRecordedImageViewerProxy()
    {
    }
  }
}
