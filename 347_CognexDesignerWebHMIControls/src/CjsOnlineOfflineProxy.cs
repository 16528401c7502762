/*
 * Describes the design-time settings of an online/offline status control built on the
 * toggle-button proxy. It adds three colour properties that use the compare, store and
 * NotifyChange pattern. It then redeclares several inherited members with new, and each forwards
 * its getter and setter straight to the base member. These redeclarations add no state of their
 * own. In this type they carry only Saved and Bindable (and, for FontFamily, a font-list editor),
 * without the Editable, Category or DisplayName attributes the colour properties have.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.Core.Internal;
  using System;
  using System.Runtime.CompilerServices;
  using Cognex.Designer.WebHMI.Controls.DataProviders;

  /// <summary>
  /// Design-time representation of the <see cref="CjsOnlineOffline"/> control.
  /// </summary>
  [TypeName("CjsOnlineOffline")]
  [DisplayName("Online-Offline")]
  [Category("Status")]
  [DefaultComponentName("Online_Offline")]
  [Description(typeof(ControlResources), "CjsOnlineOfflineProxy_Description")]
  [Published("2D")]
  public class CjsOnlineOfflineProxy : CjsToggleButtonProxy
  {
    private CjsColor iconColor;
    private CjsColor onlineColor;
    private CjsColor offlineColor;

    /// <summary>
    /// Gets or sets the icon color.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_IconColor_Category")]
    [DisplayName("Icon Color")]
    public CjsColor IconColor
    {
      get
      {
        return this.iconColor;
      }

      set
      {
        // Assigning the colour already held returns early, so no change notice is raised.
        if (object.Equals(value, this.iconColor)) return;
        this.iconColor = value;
        NotifyChange("IconColor");
      }
    }

    /// <summary>
    /// Gets or sets the online color.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_OnlineColor_Category")]
    [DisplayName("Online Color")]
    public CjsColor OnlineColor
    {
      get
      {
        return this.onlineColor;
      }

      set
      {
        if (object.Equals(value, this.onlineColor)) return;
        this.onlineColor = value;
        NotifyChange("OnlineColor");
      }
    }

    /// <summary>
    /// Gets or sets the offline color.
    /// </summary>
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsOnlineOfflineProxy_Props_OfflineColor_Category")]
    [DisplayName("Offline Color")]
    public CjsColor OfflineColor
    {
      get
      {
        return this.offlineColor;
      }

      set
      {
        if (object.Equals(value, this.offlineColor)) return;
        this.offlineColor = value;
        NotifyChange("OfflineColor");
      }
    }

    /// <summary>
    /// Because this hides Text rather than overriding it, code holding a CjsToggleButtonProxy
    /// reference reaches base.Text directly and skips this member. Both paths read and write the
    /// same base value.
    /// </summary>
    [Saved]
    [Bindable]
    public new string Text
    {
      get
      {
        return base.Text;
      }

      set
      {
        base.Text = value;
      }
    }

    /// <summary>
    /// virtual new starts a fresh virtual member that subclasses can override, while calls through
    /// a base-typed reference still bind to the base FontSize.
    /// </summary>
    [Saved]
    [Bindable]
    public virtual new int FontSize
    {
      get
      {
        return base.FontSize;
      }

      set
      {
        base.FontSize = value;
      }
    }

    /// <summary>
    /// The combo-box editor takes its choices from SafeFontsProvider, but a string assigned in code
    /// is forwarded to the base unchanged.
    /// </summary>
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
    [Saved]
    [Bindable]
    public new string FontFamily
    {
      get
      {
        return base.FontFamily;
      }

      set
      {
        base.FontFamily = value;
      }
    }

    [Saved]
    [Bindable]
    public new CjsColor FontColor
    {
      get
      {
        return base.FontColor;
      }

      set
      {
        base.FontColor = value;
      }
    }

    /// <summary>
    /// Like FontSize, this is a new virtual slot, so an override in a subclass applies only when
    /// the member is reached through this type or a derived one.
    /// </summary>
    [Saved]
    [Bindable]
    public virtual new CjsTextAlignment TextAlignment
    {
      get
      {
        return base.TextAlignment;
      }

      set
      {
        base.TextAlignment = value;
      }
    }

    [Saved]
    [Bindable]
    public new bool Bold
    {
      get
      {
        return base.Bold;
      }

      set
      {
        base.Bold = value;
      }
    }

    [Bindable]
    [Saved]
    public new string ToolTip
    {
      get
      {
        return base.ToolTip;
      }

      set
      {
        base.ToolTip = value;
      }
    }
  }
}
