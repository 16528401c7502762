/*
 * Lists the wizard dialogs in an owner-drawn list box and, when the user picks one by mouse or
 * Return, hides this menu and sends a dialog event for that entry's cell location through the
 * in-sight's ISP client. The list is filled in the same order as the wizard data array, so list
 * indices are used directly as array indices when drawing and launching. Entries whose cell is not
 * an enabled dialog cell are drawn grayed and launch nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
  internal partial class SolmetorWizardMenuDialog : Dialog {
    internal SolmetorWizardMenuDialog(SolmetorInSight inSight, SolmetorWizardData[] wizardData) {
      mInSight = inSight;
      mWizardData = wizardData;

      InitializeComponent();

      // Only blank titles advance this counter, so titles "A", "", "" give "A" and then the
      // untitled text formatted with 0 and with 1.
      int currentWizardNumber = 0;
      for (int i = 0; i < mWizardData.Length; i++) {
        string title = mWizardData[i].Title.Trim();
        if (title.Length == 0) {
          title = string.Format(InSightDisplay.WizardDialog_Untitled, currentWizardNumber++);
        }
        lstDialogs.Items.Add(title);
      }

      // Preselects the first entry so Return can launch it without a click; this index is only
      // valid when the array has at least one entry.
      lstDialogs.SelectedIndex = 0;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
      // Every close reports OK, whether it came from the Close button, Escape or the window frame.
      DialogResult = DialogResult.OK;
      base.OnClosing(e);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // Returning true marks Return as handled, so base key processing does not act on it while
      // the list has focus.
      if (lstDialogs.Focused && keyData.Equals(Keys.Return)) {
        LaunchSelectedDialog();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void lstDialogs_MouseUp(object sender, MouseEventArgs e) {
      LaunchSelectedDialog();
    }

    private void lstDialogs_KeyUp(object sender, KeyEventArgs e) {
      switch (e.KeyData) {
        case Keys.Return:
          LaunchSelectedDialog();
          break;
        case Keys.Escape:
          Close();
          break;
      }
    }

    private void LaunchSelectedDialog() {
      int selectedIndex = lstDialogs.SelectedIndex;
      // SelectedIndex is -1 when nothing is selected, so this check keeps the array access in
      // range.
      if (selectedIndex >= 0 && selectedIndex < mWizardData.Length) {
        SolmetorWizardData wizardData = mWizardData[selectedIndex];
        SolmetorCell cell = mInSight.Results.Cells[wizardData.Location];
        // Uses the same test as drawing, so grayed entries are exactly the ones that do nothing.
        if (cell is SolmetorCellDialog && cell.Enabled) {
          Hide();
          // A not-connected error is swallowed, so the launch then sends nothing.
          try {
            SolmetorIspClient ispClient = mInSight.GetInternalIsp();
            ispClient.SendDialogEvent(wizardData.Location, 2048, wizardData.Title, 0, false);
          }
          catch (SolmetorNotConnectedException) {
          }
        }
      }
    }

    private void lstDialogs_MeasureItem(object sender, MeasureItemEventArgs e) {
      // Items are measured from the list text, the same text that drawing uses.
      SizeF size = e.Graphics.MeasureString(lstDialogs.Items[e.Index].ToString(), Font);
      e.ItemWidth = Convert.ToInt32(size.Width);
      e.ItemHeight = Convert.ToInt32(size.Height);
    }

    private void lstDialogs_DrawItem(object sender, DrawItemEventArgs e) {
      SolmetorWizardData wizardData = mWizardData[e.Index];
      SolmetorCell cell = mInSight.Results.Cells[wizardData.Location];
      // Looks the cell up on every repaint, so the gray state follows the current results rather
      // than the state at construction.
      bool isClickable = cell is SolmetorCellDialog && cell.Enabled;

      Color foreColor = e.ForeColor;
      if (!isClickable) {
        foreColor = SystemColors.GrayText;
      }

      using (Brush brush = new SolidBrush(foreColor)) {
        e.DrawBackground();
        e.Graphics.DrawString(lstDialogs.Items[e.Index].ToString(), Font, brush, e.Bounds);
      }
    }

    private void SolmetorWizardMenuDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
      SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.WizardMenuDialogHelpTopic);
    }

    private readonly SolmetorWizardData[] mWizardData;
    private readonly SolmetorInSight mInSight;
  }
}
