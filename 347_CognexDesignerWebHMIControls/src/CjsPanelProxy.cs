namespace Cognex.Designer.WebHMI.Controls
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Tags;
  using System.Runtime.CompilerServices;
  using Cognex.Designer.WebHMI.Controls.DataProviders;

  /// <summary>
  /// Design-time representation of the <see cref="CjsPanel"/> control.
  /// </summary>
  [TypeName("CjsPanel")]
  [DisplayName("Panel")]
  [Category("User Inputs")]
  [DefaultComponentName("Panel")]
  [Description(typeof(ControlResources), "CjsPanelProxy_Description")]
  public class CjsPanelProxy : CjsContainerProxy
  {
    /// <summary>
    /// Gets or sets the rotation.
    /// </summary>
    [Saved]
    [Bindable]
    public new double Rotation
    {
      get
      {
        // Hides the base Rotation only to add Saved and Bindable. The value itself lives in the
        // base class.
        return base.Rotation;
      }

      set
      {
        base.Rotation = value;
      }
    }

    /// <summary>
    /// Gets whether the control accepts Designer to designer paste.
    /// </summary>
    public override bool AcceptDesignerPaste
    {
      // Always true, so a panel never refuses a designer-to-designer paste.
      get { return true; }
    }
  }
}
