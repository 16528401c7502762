namespace Cognex.Designer.WebHMI.Controls
{
  using Cognex.Designer.Core;
  using System;
  using System.Runtime.CompilerServices;
  using Cognex.Designer.WebHMI.Controls.DataProviders;

  /// <summary>
  /// Design-time representation of the <see cref="CjsPageContainer"/> control.
  /// </summary>
  [TypeName("CjsPageContainer")]
  [DisplayName("Page Control")]
  [Category("User Inputs")]
  [DefaultComponentName("PageControl")]
  [Description(typeof(ControlResources), "CjsPageContainerProxy_Description")]
  public class CjsPageContainerProxy : CjsContainerProxy
  {
    /// <summary>
    /// Starts as null. Because object.Equals(null, null) is true, assigning null to a new instance
    /// raises no change notice.
    /// </summary>
    private string pageName;

    /// <summary>
    /// Gets or sets the rotation.
    /// </summary>
    [Bindable]
    [Saved]
    public new double Rotation
    {
      // Rotation and the styling members below re-declare base members only to attach Saved and
      // Bindable. All storage and notification stay in the base class.
      get
      {
        return base.Rotation;
      }

      set
      {
        base.Rotation = value;
      }
    }

    /// <summary>
    /// Gets or sets the name of the displayed page.
    /// </summary>
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(WebPageNameProvider), typeof(WebPage))]
    [Editable(0)]
    [Saved]
    [Bindable]
    [Category(typeof(ControlResources), "CjsPageContainerProxy_Props_PageName_Category")]
    [DisplayName("Page Name")]
    [Published]
    public string PageName
    {
      get
      {
        return this.pageName;
      }

      set
      {
        // Strings compare by ordinal equality, so "Main" and "main" count as different page names
        // and switching between them notifies.
        if (object.Equals(value, this.pageName)) return;
        this.pageName = value;
        NotifyChange("PageName");
      }
    }

    /// <summary>
    /// Gets or sets the page background color.
    /// </summary>
    [Saved]
    [Bindable]
    public new CjsColor BackgroundColor
    {
      get
      {
        return base.BackgroundColor;
      }

      set
      {
        base.BackgroundColor = value;
      }
    }

    /// <summary>
    /// Gets or sets the border style.
    /// </summary>
    [Saved]
    [Bindable]
    public new CjsBorderStyle BorderStyle
    {
      get
      {
        return base.BorderStyle;
      }
      set
      {
        base.BorderStyle = value;
      }
    }

    /// <summary>
    /// Gets or sets the border size.
    /// </summary>
    [Saved]
    [Bindable]
    public virtual new int BorderSize
    {
      get
      {
        return base.BorderSize;
      }
      set
      {
        base.BorderSize = value;
      }
    }

    /// <summary>
    /// Gets or sets the border color.
    /// </summary>
    [Saved]
    [Bindable]
    public virtual new CjsColor BorderColor
    {
      get
      {
        return base.BorderColor;
      }

      set
      {
        base.BorderColor = value;
      }
    }

    /// <summary>
    /// Gets or sets the corner radius.
    /// </summary>
    [Saved]
    [Bindable]
    public new int CornerRadius
    {
      get
      {
        return base.CornerRadius;
      }

      set
      {
        base.CornerRadius = value;
      }
    }

    /// <summary>
    /// Gets or sets the corner radius unit.
    /// </summary>
    [Saved]
    public new CjsCornerRadiusUnit CornerRadiusUnit
    {
      // Saved but, unlike the other hidden members here, not marked Bindable.
      get
      {
        return base.CornerRadiusUnit;
      }

      set
      {
        base.CornerRadiusUnit = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the control has a drop shadow.
    /// </summary>
    [Saved]
    [Bindable]
    public new bool DropShadow
    {
      get
      {
        return base.DropShadow;
      }
      set
      {
        base.DropShadow = value;
      }
    }

    /// <summary>
    /// Gets or sets the tooltip.
    /// </summary>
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
