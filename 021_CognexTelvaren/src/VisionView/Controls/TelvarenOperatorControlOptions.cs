/*
 * Shows one checkbox per fixed operator-control flag and one per plugin operator-control action,
 * and turns their states back into a flags value. The constructor adds a generated group for each
 * plugin action to the multiplexing panel, arranges the panel, then sets the fixed checkboxes from
 * the flags passed in. Clicking OK rebuilds the flags from the fixed checkboxes and copies each
 * plugin checkbox state to its action's Show. Clicking a plugin checkbox also writes Show to its
 * action straight away, without waiting for OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.PlugIn;
using Cognex.VisionView.Common;
using Resources = Cognex.Telvaren.VisionView.Controls.Properties.Resources;

namespace Cognex.Telvaren.VisionView.Controls {
  /// <summary>
  ///   The Operator Controls configuration screen.
  /// </summary>
  internal partial class TelvarenOperatorControlOptions : TelvarenScreen {
    /// <summary>
    /// The flags value passed to the constructor; it is replaced only when OK runs
    /// UpdateSettingsFromControls, and OperatorControls returns it.
    /// </summary>
    private TelvarenOperatorControls _operatorControls;
    private TelvarenOKCancelPresenter _closePresenter;
    private TelvarenGroupAlignmentPresenter _alignmentPresenter;
    /// <summary>
    /// Holds one checkbox per plugin action, each with its action in Tag; the OK and click handlers
    /// read the actions back from here.
    /// </summary>
    private readonly List<TelvarenCheckBox> _pluginCheckBoxes = new List<TelvarenCheckBox>();

    /// <summary>
    ///   Creates a TelvarenOperatorControlOptions.
    /// </summary>
    /// <param name="operatorControls">The operator controls.</param>
    public TelvarenOperatorControlOptions(TelvarenOperatorControls operatorControls) {
      InitializeComponent();
      _operatorControls = operatorControls;
      // Plugin groups must be in the panel before Arrange so they are laid out with the fixed
      // groups; their checked state already comes from action.Show.
      AddPlugInControlCheckboxes();
      mcpControls.LockControlOrder(mcpControls.CreateMoreButton(btnOk));
      mcpControls.Arrange();
      UpdateControlsFromSettings();
      _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, this.btnOk_Click, null, true);
      _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false, true);
      btnPlugInOptionsTemplate.Active = false;
    }

    protected override void  Dispose(bool disposing) {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    ///   Returns the Operator Controls setting, defined by the configuration.
    /// </summary>
    public TelvarenOperatorControls OperatorControls {
      get { return _operatorControls; }
    }

    public static TelvarenOperatorControls OperatorControlMask {
      get {
        // ANDing a flags value with this mask clears the eight bits this screen edits and keeps
        // every other bit.
        return ~(TelvarenOperatorControls.OnlineControls |
          TelvarenOperatorControls.TriggerButton |
          TelvarenOperatorControls.ViewSwitchButton |
          TelvarenOperatorControls.LanguageButton |
          TelvarenOperatorControls.ConfigButton |
          TelvarenOperatorControls.NoUseLastSelectedViewInTiledMode |
          TelvarenOperatorControls.NoUseFilmstripInTiledMode |
          TelvarenOperatorControls.NoForceConnection);
      }
    }

    /// <summary>
    /// The three "No..." flags are inverted: their checkbox is checked when the bit is clear. For
    /// example, with NoForceConnection set, chkForceConnection starts unchecked.
    /// </summary>
    private void UpdateControlsFromSettings() {
      chkSoftOnline.Checked =  (_operatorControls & TelvarenOperatorControls.OnlineControls) != 0;
      chkTrigger.Checked = (_operatorControls & TelvarenOperatorControls.TriggerButton) != 0;
      chkSwitchView.Checked = (_operatorControls & TelvarenOperatorControls.ViewSwitchButton) != 0;
      chkLanguage.Checked = (_operatorControls & TelvarenOperatorControls.LanguageButton) != 0;
      chkConfig.Checked = (_operatorControls & TelvarenOperatorControls.ConfigButton) != 0;
      chkUseLastSelectedViewInTiledMode.Checked = (_operatorControls & TelvarenOperatorControls.NoUseLastSelectedViewInTiledMode) == 0;
      chkUseFilmstripInTiledMode.Checked = (_operatorControls & TelvarenOperatorControls.NoUseFilmstripInTiledMode) == 0;
      chkForceConnection.Checked = (_operatorControls & TelvarenOperatorControls.NoForceConnection) == 0;
    }

    private void UpdateSettingsFromControls() {
      // Starts from all bits set, so bits this screen does not show stay set. Each unchecked
      // positive option then clears its bit and each checked "No..." option clears its bit; with
      // every box checked, the result is all bits except the three "No..." bits.
      _operatorControls = ~(TelvarenOperatorControls)0;
      if (!chkSoftOnline.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.OnlineControls;
      }
      if (!chkTrigger.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.TriggerButton;
      }
      if (!chkSwitchView.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.ViewSwitchButton;
      }
      if (!chkLanguage.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.LanguageButton;
      }
      if (!chkConfig.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.ConfigButton;
      }
      if (chkUseLastSelectedViewInTiledMode.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.NoUseLastSelectedViewInTiledMode;
      }
      if (chkUseFilmstripInTiledMode.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.NoUseFilmstripInTiledMode;
      }
      if (chkForceConnection.Checked)
      {
          _operatorControls &= ~TelvarenOperatorControls.NoForceConnection;
      }
      // Plugin choices are not kept in the flags; they go back to each action's Show.
      foreach (var cb in _pluginCheckBoxes) {
        if (cb.Tag is ITelvarenPlugInAction) {
          (cb.Tag as ITelvarenPlugInAction).Show = cb.Checked;
        }
      }
    }
    
    private void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e) {
      UpdateSettingsFromControls();
    }

    private void AddPlugInControlCheckboxes() {
      // Clearing first keeps the list from holding checkboxes of an earlier call. A null plugin
      // manager leaves the screen with only the fixed options.
      _pluginCheckBoxes.Clear();
      var mgr = TelvarenApplication.GetPlugInManager();
      if (mgr == null) return;
      BeginUpdate();

      try {
        var actions = mgr.GetPlugInActions(TelvarenPlugInUsage.OperatorControl);
        foreach (var action in actions) {
          mcpControls.Controls.Add(CreateActionCheckbox(action));
        }
      } finally {
        // EndUpdate sits in finally so a throwing plugin query does not leave the screen stuck in
        // update mode.
        EndUpdate();
      }
    }

    /// <summary>
    /// The checkbox is built with chkSoftOnline passed in, and the group takes grpSoftOnline's
    /// size, so plugin entries match the fixed ones. Control names come from the action's type
    /// name, so two actions of one type get the same name.
    /// </summary>
    private TelvarenControl CreateActionCheckbox(ITelvarenPlugInAction action) {
      var chk = new TelvarenCheckBox(chkSoftOnline) {
        Checked = action.Show,
        Text = action.Label,
        Tag = action,
        Location = chkSoftOnline.Location,
        Name = "chk" + action.GetType().Name
      };
      chk.Click += chkPlugIn_Click;
      _pluginCheckBoxes.Add(chk);

      var grpContainer = new TelvarenGroupBox() {
        Size = grpSoftOnline.Size,
        Name = "grp" + action.GetType().Name
      };

      grpContainer.SuspendLayout();

      grpContainer.Controls.Add(chk);

      // Actions without setup get a plain group; actions with setup borrow the template group's
      // border and colour and gain an options button.
      if (!action.SupportsSetup) {
        grpContainer.Border = grpSoftOnline.Border;
        grpContainer.BackColor = grpSoftOnline.BackColor;
      }
      else {
        grpContainer.Border = grpPlugInOptionsTemplate.Border;
        grpContainer.BackColor = grpPlugInOptionsTemplate.BackColor;

        // Centres the button vertically: a 40-high group and a 30-high button give a margin of 5,
        // the checkbox shrinks by the button width plus 5, and the button sits 5 in from the right
        // and top. Math.Max keeps the margin at 0 if the button is taller than the group.
        var margin = Math.Max(0, (grpContainer.Height - btnPlugInOptionsTemplate.Height) / 2);
        chk.Width -= btnPlugInOptionsTemplate.Width + margin;
        var btn = new TelvarenButton(btnPlugInOptionsTemplate);
        btn.Click += btnPlugInOptions_Click;
        btn.Active = btn.Visible = true;
        // The options button is usable only while the action is shown; chkPlugIn_Click keeps this
        // in step later.
        btn.Enabled = action.Show;
        btn.Text = btnPlugInOptionsTemplate.Text;
        btn.Tag = action;
        btn.Name = "btn" + action.GetType().Name;
        if (action.Icon != null) {
          btn.TelvarenButtonImage = Imaging.Implementation.TelvarenImage.CreateCombinedImage(action.Icon, btn.TelvarenButtonImage);
        }
        grpContainer.Controls.Add(btn);
        btn.Location = new System.Drawing.Point(grpContainer.Width - btn.Width - margin, margin);
      }

      grpContainer.ResumeLayout();
      return grpContainer;
    }

    private void chkPlugIn_Click(object sender, EventArgs e) {
      var checkbox = sender as TelvarenCheckBox;
      if (checkbox == null) return;
      var action = checkbox.Tag as ITelvarenPlugInAction;
      if (action == null) return;
      // Returns when the action already matches, so a click with no state change does nothing.
      // Otherwise it sets Show, then resyncs every plugin checkbox with its action and sets the
      // buttons in that checkbox's group to match.
      if (checkbox.Checked == action.Show) return;

      action.Show = checkbox.Checked;
      foreach (var chk in _pluginCheckBoxes) {
        if (chk == null) continue;
        if (chk.IsDisposed) continue;
        var chkAction = chk.Tag as ITelvarenPlugInAction;
        if (chkAction == null) continue;
        chk.Checked = chkAction.Show;
        // Finds the group holding this checkbox by scanning the panel; the break stops at the
        // first match.
        foreach (Control ctl in mcpControls.Controls) {
          var grp = ctl as TelvarenGroupBox;
          if (grp != null && grp.Controls.Contains(chk)) {
            foreach (Control ctlInGroup in grp.Controls)
            {
              if (ctlInGroup is TelvarenButton)
                ctlInGroup.Enabled = chk.Checked;
            }
            break;
          }
        }
      }
    }

    private void btnPlugInOptions_Click(object sender, EventArgs e) {
      if (sender is TelvarenButton) {
        var action = (sender as TelvarenControl).Tag as ITelvarenPlugInAction;
        if (action != null) {
          // Setup receives this screen's ScreenContainer.
          action.Setup(ScreenContainer);
        }
      }
    }
  }
}
