using System.ComponentModel;
using Cognex.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.JobView.Resources;
using Cognex.Explorer.Demos;

namespace Cognex.Explorer.InSight.JobView
{
  public partial class OptionsJobViewControl : OptionsControl, IOptionsJobView
  {
    private readonly OptionsJobViewController mController;

    #region Construction

    public OptionsJobViewControl()
    {
      InitializeComponent();
      mController = new OptionsJobViewController(this);
      // Wired here rather than in the designer; TextChanged reports every edit of the text, not
      // only committed values.
      numDefaultTransparency.TextChanged += numDefaultTransparency_TextChanged;
    }

    #endregion Construction

    #region Properties

    /// <summary>
    /// The options object underlying the available options.
    /// </summary>
    public JobViewOptions Options
    {
      get { return mController.Options; }
      set { mController.Options = value; }
    }

    #endregion Properties

    #region Public Members

    /// <summary>
    /// Returns the category as displayed in the Options Dialog
    /// </summary>
    public override string Category
    {
      get { return Cognex.InSight.JobView.Resources.JobView.JobViewCategory; }
    }

    /// <summary>
    /// Initialize the state of the controls in the dialog
    /// </summary>
    public override void Init()
    {
      mController.Init();
    }

    /// <summary>
    /// Restore the values of the controls in the dialog to default values
    /// </summary>
    public override void RestoreDefaults()
    {
      mController.RestoreDefaults();
    }

    /// <summary>
    /// Update the underlying options with the values of the controls in the dialog
    /// </summary>
    public override void Apply()
    {
      mController.Apply();
    }

    /// <summary>
    /// Gets or sets whether the JobView Editor is the default view in View
    /// </summary>
    public bool JobViewAsDefaultView
    {
      get
      {
        return chkJobViewAsDefaultView.Checked;
      }
      set
      {
        chkJobViewAsDefaultView.Checked = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the connections are locked
    /// </summary>
    public bool LockedConnections
    {
      get
      {
        return chkLockedConnections.Checked;
      }

      set
      {
        chkLockedConnections.Checked = value;
      }
    }

    /// <summary>
    /// Gets or sets whether on the JobView dialog box should appear before sensor 
    /// transitions when the sensor is online.
    /// </summary>
    public bool ConfirmOnOfflineTransitions
    {
      get
      {
        return chkConfirmOnOfflineTransitions.Checked;
      }

      set
      {
        chkConfirmOnOfflineTransitions.Checked = value;
      }
    }

    /// <summary>
    /// Gets or sets the default transparency for visualization elements
    /// </summary>
    public decimal DefaultTransparency
    {
      get
      {
        return numDefaultTransparency.Value;
      }

      set
      {
        // Writes only on a real change, so setting the same value again leaves the control
        // untouched.
        if (numDefaultTransparency.Value != value)
        {
          numDefaultTransparency.Value = value;
        }
      }
    }
    
    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public void FireOptionsChanged()
    {
      OnOptionsChanged();
    }

    #endregion Public Members

    #region Event Handlers

    private void chkLockedConnections_CheckedChanged(object sender, System.EventArgs e)
    {
      mController.OnLockedConnectionsChanged(chkLockedConnections.Checked);
    }

    private void chkConfirmOnOfflineTransitions_CheckedChanged(object sender, System.EventArgs e)
    {
      mController.OnConfirmOnOfflineTransitionsChanged(chkConfirmOnOfflineTransitions.Checked);
    }

    /// <summary>
    /// Passes no value, so the controller reads the current transparency back through this view.
    /// </summary>
    private void numDefaultTransparency_TextChanged(object sender, System.EventArgs e)
    {
      mController.OnDefaultTransparencyChanged();
    }

    /// <summary>
    /// No check box in this control's designer wires this handler.
    /// </summary>
    private void chkUseEnglishTags_CheckedChanged(object sender, System.EventArgs e)
    {
      mController.OnUseEnglishTagsChanged();
    }

    #endregion Event Handlers
  }
}
