/*
 * Presents checkboxes that edit a flags value of operator controls and the Show setting of each
 * image-adjust plug-in action. Three fixed checkboxes map to the ImageFocus, ImageSubViewChange
 * and ImageRotate bits, and each plug-in action gets its own group holding a checkbox and, if it
 * supports setup, an options button. The constructor adds the plug-in groups, arranges the panel,
 * then loads the fixed checkboxes from the flags passed in. OK runs btnOk_Click, which cancels
 * when nothing is checked and otherwise rebuilds the flags, while plug-in checkboxes write Show as
 * soon as they are clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform;

namespace Cognex.Telvaren.VisionView.Controls
{
  partial class TelvarenAdjustImageOptions : TelvarenScreen
  {
    //
    // Private variables
    //
    TelvarenOperatorControls _operatorControls;
    /// <summary>
    /// Holds every checkbox made by CreateActionCheckbox; each one's Tag is its plug-in action,
    /// which later steps read back.
    /// </summary>
    List<TelvarenCheckBox> _pluginCheckBoxes = new List<TelvarenCheckBox>();

    TelvarenOKCancelPresenter _closePresenter;
    TelvarenGroupAlignmentPresenter _alignmentPresenter;


    #region Constructor/Finalizer
    public TelvarenAdjustImageOptions(TelvarenOperatorControls operatorControls)
    {
      InitializeComponent();

      _operatorControls = operatorControls;

      // Plug-in groups are added to mcpControls before the More button is created and Arrange
      // runs, so they are laid out along with the three fixed groups.
      AddPlugInControlCheckboxes();

      mcpControls.LockControlOrder(mcpControls.CreateMoreButton(btnOk));

      mcpControls.Arrange();

      // Get initial settings, update controls
      UpdateControlsFromSettings();

      // btnOk_Click is passed as the OK handler; its CancelEventArgs lets it cancel the OK action.
      _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, btnOk_Click, null, true);

      // Create Presenters

      // Presenter to position and size the panel
      _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false, true);
    }
    #endregion

    public TelvarenOperatorControls OperatorControls
    {
      get
      {
        return _operatorControls;
      }
    }

    public static TelvarenOperatorControls OperatorControlMask
    {
      get
      {
        // Every bit is set except the three this screen edits, for example ~(ImageFocus |
        // ImageSubViewChange | ImageRotate).
        return (TelvarenOperatorControls)(~((int)TelvarenOperatorControls.ImageFocus | (int)TelvarenOperatorControls.ImageSubViewChange | (int)TelvarenOperatorControls.ImageRotate));
      }
    }

    #region Helpers
    /// <summary>
    /// Only the three fixed bits are read here; plug-in checkboxes take their state from
    /// action.Show when they are created.
    /// </summary>
    void UpdateControlsFromSettings()
    {
      chkFocus.Checked = ((_operatorControls & TelvarenOperatorControls.ImageFocus) != 0);
      chkPanZoom.Checked = ((_operatorControls & TelvarenOperatorControls.ImageSubViewChange) != 0);
      chkRotate.Checked = ((_operatorControls & TelvarenOperatorControls.ImageRotate) != 0);

      UpdateControls();
    }

    void UpdateSettingsFromControls()
    {
      // Starting from all bits set means every flag other than the three below comes out set,
      // whatever value the constructor received; each unchecked option then clears its own bit.
      _operatorControls = unchecked((TelvarenOperatorControls)~0);


      if (!chkFocus.Checked)
      {
        _operatorControls &= ~TelvarenOperatorControls.ImageFocus;
      }

      if (!chkPanZoom.Checked)
      {
        _operatorControls &= ~TelvarenOperatorControls.ImageSubViewChange;
      }

      if (!chkRotate.Checked)
      {
        _operatorControls &= ~TelvarenOperatorControls.ImageRotate;
      }

      // Writes Show again for every plug-in checkbox, although chkPlugIn_Click already writes it
      // on each click.
      foreach (TelvarenCheckBox cb in _pluginCheckBoxes)
      {
        if (cb.Tag is ITelvarenPlugInAction)
        {
          (cb.Tag as ITelvarenPlugInAction).Show = cb.Checked;
        }
      }
    }

    /// <summary>
    /// With no plug-in actions the list is empty and only the three fixed checkboxes decide the
    /// result.
    /// </summary>
    bool AnyChecked
    {
      get
      {
        // check standard image adjust options
        if (chkFocus.Checked || chkPanZoom.Checked || chkRotate.Checked)
        {
          return true;
        }
        // check all plugin options
        foreach (TelvarenCheckBox checkbox in _pluginCheckBoxes)
        {
          if (checkbox.Checked)
          {
            return true;
          }
        }
        return false;
      }
    }
    #endregion

    #region Event Handlers

    void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancelling the event when every box is unchecked leaves the settings unchanged, since
      // UpdateSettingsFromControls is skipped.
      if (!AnyChecked)
      {
        TelvarenMessageBox.Show(this, Strings.NotAllowed, Strings.AtLeastOneOptionMustBeSelected, MessageBoxButtons.OK);

        e.Cancel = true;
        return;
      }

      // Update settings
      UpdateSettingsFromControls();
    }

    private void chkFocus_CheckStateChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }
    #endregion

    #region Updaters

    void UpdateControls()
    {
    }
    #endregion

    #region PlugIn handlers

    void AddPlugInControlCheckboxes()
    {
      // Clearing first keeps the list free of duplicates if this runs again; with no plug-in
      // manager, only the fixed options appear.
      _pluginCheckBoxes.Clear();

      ITelvarenPlugInManager plugInManager = TelvarenApplication.GetPlugInManager();

      if (plugInManager == null)
      {
        return;
      }

      ITelvarenPlugInAction[] actions = plugInManager.GetPlugInActions(TelvarenPlugInUsage.ImageAdjust);
      foreach (ITelvarenPlugInAction action in actions)
      {
        mcpControls.Controls.Add(CreateActionCheckbox(action));
      }
    }

    TelvarenControl CreateActionCheckbox(ITelvarenPlugInAction action)
    {
      
      TelvarenCheckBox cbAction = new TelvarenCheckBox(chkFocus);

      cbAction.Checked = action.Show;
      cbAction.Text = action.Label;
      cbAction.Tag = action;

      _pluginCheckBoxes.Add(cbAction);

      TelvarenGroupBox grp = new TelvarenGroupBox();
      grp.SuspendLayout();
      // grpFocus and chkFocus supply the size and checkbox location, so each plug-in group matches
      // the fixed groups.
      grp.Size = grpFocus.Size;

      if (!action.SupportsSetup)
      {
        grp.Border = grpFocus.Border;
        grp.BackColor = grpFocus.BackColor;
        grp.Controls.Add(cbAction);
        cbAction.Location = chkFocus.Location;
      }
      else
      {
        grp.Size = grpFocus.Size;
        grp.Border = grpPlugInOptionsTemplate.Border;
        grp.BackColor = grpPlugInOptionsTemplate.BackColor;

        // Centers the button vertically: a 40-high group with a 24-high button gives gap 8, so the
        // button sits at (width - buttonWidth - 8, 8); a taller button gives gap 0.
        int gap = Math.Max(0, (grp.Height - btnPlugInOptionsTemplate.Height) / 2);

        // Shrinks the checkbox by the button width plus gap so the two do not overlap.
        cbAction.Width -= btnPlugInOptionsTemplate.Width + gap;
        grp.Controls.Add(cbAction);
        cbAction.Location = chkFocus.Location;
        

        TelvarenButton button = new TelvarenButton(btnPlugInOptionsTemplate);
        button.Click += btnPlugInOptions_Click;

        button.Active = button.Visible = true;
        // The options button is enabled only while the action is shown; chkPlugIn_Click keeps this
        // in step.
        button.Enabled = action.Show;

        button.Text = btnPlugInOptionsTemplate.Text;
        button.Tag = action;
        if (action.Icon != null)
        {
          button.TelvarenButtonImage = TelvarenImage.CreateCombinedImage(action.Icon, button.TelvarenButtonImage);
        }

        grp.Controls.Add(button);
        button.Location = new Point(grp.Width - button.Width - gap, gap);
      }
      cbAction.Click += chkPlugIn_Click;

      grp.ResumeLayout();
      return grp;

    }


    void chkPlugIn_Click(object sender, EventArgs e)
    {
      TelvarenCheckBox cb = sender as TelvarenCheckBox;

      if (cb == null)
      {
        return;
      }

      ITelvarenPlugInAction action = cb.Tag as ITelvarenPlugInAction;

      if (action == null)
      {
        return;
      }

      // Nothing changes when the checkbox already matches Show.
      if (cb.Checked == action.Show)
      {
        return;
      }

      action.Show = cb.Checked;

      // Re-reads Show for every action, resets each checkbox from it, and sets the enabled state
      // of the buttons in the first group box that contains that checkbox.
      foreach (TelvarenCheckBox checkbox in _pluginCheckBoxes)
      {
        if (checkbox != null && !checkbox.IsDisposed)
        {
          action = checkbox.Tag as ITelvarenPlugInAction;
          if (action != null)
          {
            checkbox.Checked = action.Show;

            foreach (Control control in mcpControls.Controls)
            {
              if (control is TelvarenGroupBox && control.Controls.Contains(checkbox))
              {
                foreach (Control child in control.Controls)
                {
                  if (child is TelvarenButton)
                  {
                    child.Enabled = checkbox.Checked;
                  }
                }
                break;
              }
            }
          }
        }
      }

    }


    void btnPlugInOptions_Click(object sender, EventArgs e)
    {
      if (sender is TelvarenButton)
      {
        ITelvarenPlugInAction action = (sender as TelvarenControl).Tag as ITelvarenPlugInAction;
        if (action != null)
        {
          // Setup receives this screen's ScreenContainer.
          action.Setup(ScreenContainer);
        }
      }
    }

    #endregion

  }
}
