using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Cognex.InSight.Controls;

namespace Cognex.InSight.EZBuilderView
{
  /// <summary>
  /// Displays a list of application steps.
  /// </summary>
  public class ApplicationSteps :  UserControl
  {
    /// <summary>
    /// Get a reference to the collection of buttons.  The buttons are of type
    /// ISolmetorActionObject.
    /// </summary>
    public System.Collections.ObjectModel.ReadOnlyCollection<ISolmetorActionObject> Buttons
    {
        get
        {
            // ConvertAll copies the list, so each call returns a new read-only snapshot; callers
            // cannot add or remove actions.
            return new System.Collections.ObjectModel.ReadOnlyCollection<ISolmetorActionObject>(
                _appStepsActions.ConvertAll<ISolmetorActionObject>(action => action));
        }
    }

    /// <summary>
    /// Build an instance of the user control and wrap each button of the
    /// panel in an action.
    /// </summary>
    public ApplicationSteps() {
      // Must run first: the loop below reads _applicationStepsPanel, which this creates.
      InitializeComponent();

      _appStepsActions = new List<UIAction>();

      // Wrap each button of the steps panel in an action.
      foreach (var buttonX in _applicationStepsPanel.Buttons) {
        // One action per button, in the panel's order; buttons added to the panel later get no
        // action.
        _appStepsActions.Add(new UIAction(buttonX));
      }
    }

    #region Disposal of all resources.

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing ) {
      if( disposing ) {
        if( components != null )
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSteps));
      this._panelBackground = new DevComponents.DotNetBar.PanelEx();
      this._applicationStepsPanel = new Cognex.InSight.EZBuilderView.ApplicationStepsPanel(this.components);
      this._panelBackground.SuspendLayout();
      this.SuspendLayout();
      // 
      // _panelBackground
      // 
      this._panelBackground.CanvasColor = System.Drawing.SystemColors.Control;
      this._panelBackground.Controls.Add(this._applicationStepsPanel);
      resources.ApplyResources(this._panelBackground, "_panelBackground");
      this._panelBackground.Name = "_panelBackground";
      this._panelBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
      this._panelBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this._panelBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this._panelBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this._panelBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this._panelBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this._panelBackground.Style.GradientAngle = 90;
      // 
      // _applicationStepsPanel
      // 
      this._applicationStepsPanel.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this._applicationStepsPanel, "_applicationStepsPanel");
      this._applicationStepsPanel.Name = "_applicationStepsPanel";
      // 
      // ApplicationSteps
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this._panelBackground);
      resources.ApplyResources(this, "$this");
      this.Name = "ApplicationSteps";
      this._panelBackground.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private PanelEx _panelBackground;
    private ApplicationStepsPanel _applicationStepsPanel;
    private List<UIAction> _appStepsActions;
    private System.ComponentModel.Container components = null;

  }
}
